using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories.Deals
{
    /// <summary>
    /// Provides start UTC time for fetching deals.
    /// </summary>

    public interface IDealRequestStartTimeProvider : IReadyStatusProvider
    {
        /// <summary>
        /// UTC time.
        /// </summary>
        DateTime GetDealRequestStartTime();
    }
}
