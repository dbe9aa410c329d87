/*
 * Marks the application alive the first time any activity is created: the handler detaches itself
 * from the activity-created event, logs, and sets IsActive to true. Because the handler
 * unsubscribes on its first call, later activity creations have no effect.
 */
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Infrastructure.Application;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    public class AliveApplicationState : ApplicationStateBase, IAliveApplicationState
    {
        private readonly IActivitiesLifecycleEventsSource _activitiesLifecycleEventsSource;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AliveApplicationState));

        public AliveApplicationState(IActivitiesLifecycleEventsSource activitiesLifecycleEventsSource)
        {
            _activitiesLifecycleEventsSource = activitiesLifecycleEventsSource;
            _activitiesLifecycleEventsSource.ActivityCreated += OnActivityCreated;
        }

        private void OnActivityCreated(Activity activity)
        {
            _activitiesLifecycleEventsSource.ActivityCreated -= OnActivityCreated;

            _logger.Info($"{nameof(AliveApplicationState)} Activated");

            IsActive = true;
        }
    }
}
