using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Runs view work (layout inflation) now or later on the UI thread, as the priority says.
    /// </summary>
    public interface IViewActionScheduler
    {
        void InvokeOrSchedule(Action action, InflatePriority inflatePriority, IPublicCancellationToken cancellationToken);
    }
}
