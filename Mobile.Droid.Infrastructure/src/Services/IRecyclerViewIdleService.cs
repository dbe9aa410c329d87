using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Defers heavy UI work until the lists stop scrolling.
    /// </summary>
    public interface IRecyclerViewIdleService
    {
        void ExecuteWhenIdle(Action action, string name, IPublicCancellationToken cancellationToken);
    }
}
