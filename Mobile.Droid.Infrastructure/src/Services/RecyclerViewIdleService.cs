using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// The lists count as idle once no list has scrolled for <see cref="QuietPeriod"/>; deferred
    /// actions then run on the UI thread at low priority, unless cancelled meanwhile.
    /// </summary>
    public class RecyclerViewIdleService : IRecyclerViewIdleService
    {
        public static readonly TimeSpan QuietPeriod = TimeSpan.FromMilliseconds(300);

        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private DateTime _lastScrollUtc = DateTime.MinValue;

        public RecyclerViewIdleService(IRecyclerViewEvents recyclerViewEvents, IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            recyclerViewEvents.ScrollChanged += () => _lastScrollUtc = DateTime.UtcNow;
        }

        public void ExecuteWhenIdle(Action action, string name, IPublicCancellationToken cancellationToken)
        {
            _ = _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                TimeSpan wait;
                while ((wait = _lastScrollUtc + QuietPeriod - DateTime.UtcNow) > TimeSpan.Zero)
                {
                    await Task.Delay(wait);
                }

                if (!cancellationToken.IsCancellationRequested)
                {
                    action();
                }
            }, DispatcherPriority.Low, cancellationToken);
        }
    }
}
