using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.User
{
    /// <summary>
    /// Converts between UTC and the user's chosen time zone once ready.
    /// </summary>
    public interface IUserTimeOffsetService : IReadyStatusProviderExtended
    {
        DateTime UtcToUserTime(DateTime utcDateTime);

        DateTime UserTimeToUtc(DateTime userDateTime);
    }
}
