/*
 * Relays Android activity lifecycle callbacks to two separate groups of subscribers. The
 * constructor registers the instance with the application, and Dispose unregisters it. For each of
 * six callbacks (created, destroyed, started, stopped, resumed, paused), the handler logs the
 * activity type. It then raises the matching event of IActivitiesLifecycleUIThreadEventsSource
 * with Raise, and after that hands the matching IActivitiesLifecycleEventsSource event to
 * RaiseInMainThread together with the main-thread dispatcher and awaits it. Both interfaces
 * declare events with the same names, so each is implemented explicitly over its own private
 * backing event. A subscriber therefore only receives the variant for the interface it subscribed
 * through. Save-instance-state callbacks are accepted and ignored.
 */
using System;
using Android.App;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Extensions;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    public class ActivitiesLifecycleEventsSource : Object, Application.IActivityLifecycleCallbacks, IActivitiesLifecycleEventsSource, IActivitiesLifecycleUIThreadEventsSource
    {
        private readonly IDroidApplication _droidApplication;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ActivitiesLifecycleEventsSource));
        /// <summary>
        /// Backing events for IActivitiesLifecycleEventsSource; they are only ever raised through
        /// RaiseInMainThread with _mainThreadDispatcher.
        /// </summary>
        private event Action<Activity> ActivityCreatedInMainThread;
        private event Action<Activity> ActivityDestroyedInMainThread;
        private event Action<Activity> ActivityStartedInMainThread;
        private event Action<Activity> ActivityStoppedInMainThread;
        private event Action<Activity> ActivityResumedInMainThread;
        private event Action<Activity> ActivityPausedInMainThread;

        /// <summary>
        /// Backing events for IActivitiesLifecycleUIThreadEventsSource; they are raised directly
        /// inside the lifecycle callback, before the main-thread variant.
        /// </summary>
        private event Action<Activity> ActivityCreatedInUiThread;
        private event Action<Activity> ActivityDestroyedInUiThread;
        private event Action<Activity> ActivityStartedInUiThread;
        private event Action<Activity> ActivityStoppedInUiThread;
        private event Action<Activity> ActivityResumedInUiThread;
        private event Action<Activity> ActivityPausedInUiThread;

        public ActivitiesLifecycleEventsSource(IDroidApplication droidApplication, IMainThreadDispatcher mainThreadDispatcher)
        {
            _droidApplication = droidApplication;
            _mainThreadDispatcher = mainThreadDispatcher;
            // Registration happens at construction, so callbacks start arriving as soon as the
            // object exists, and they keep arriving until Dispose(true) unregisters it.
            _droidApplication.RegisterActivityLifecycleCallbacks(this);
        }

        /// <summary>
        /// Explicit implementation is what lets the two interfaces' identically named events route
        /// to different backing events.
        /// </summary>
        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityCreated
        {
            add => ActivityCreatedInMainThread += value;
            remove => ActivityCreatedInMainThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityDestroyed
        {
            add => ActivityDestroyedInMainThread += value;
            remove => ActivityDestroyedInMainThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityStarted
        {
            add => ActivityStartedInMainThread += value;
            remove => ActivityStartedInMainThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityStopped
        {
            add => ActivityStoppedInMainThread += value;
            remove => ActivityStoppedInMainThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityResumed
        {
            add => ActivityResumedInMainThread += value;
            remove => ActivityResumedInMainThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityPaused
        {
            add => ActivityPausedInMainThread += value;
            remove => ActivityPausedInMainThread -= value;
        }

        /// <summary>
        /// Unlike the other callbacks, this one is public rather than explicit. Because it is async
        /// void, the Android callback returns to its caller once the awaited main-thread raise
        /// yields, and nothing awaits the rest.
        /// </summary>
        public async void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            _logger.Info($"ActivityCreated {activity.GetType().Name}");
            // The UI-thread subscribers run first, so they observe the lifecycle change before any
            // main-thread subscriber is dispatched.
            ActivityCreatedInUiThread.Raise(activity);
            await ActivityCreatedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityDestroyed(Activity activity)
        {
            _logger.Info($"ActivityDestroyed {activity.GetType().Name}");
            ActivityDestroyedInUiThread.Raise(activity);
            await ActivityDestroyedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityPaused(Activity activity)
        {
            _logger.Info($"ActivityPaused {activity.GetType().Name}");
            ActivityPausedInUiThread.Raise(activity);
            await ActivityPausedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityResumed(Activity activity)
        {
            _logger.Info($"ActivityResumed {activity.GetType().Name}");
            ActivityResumedInUiThread.Raise(activity);
            await ActivityResumedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityStarted(Activity activity)
        {
            _logger.Info($"ActivityStarted {activity.GetType().Name}");
            ActivityStartedInUiThread.Raise(activity);
            await ActivityStartedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityStopped(Activity activity)
        {
            _logger.Info($"ActivityStopped {activity.GetType().Name}");
            ActivityStoppedInUiThread.Raise(activity);
            await ActivityStoppedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        /// <summary>
        /// Intentionally empty: saving instance state is not exposed as an event by either
        /// interface.
        /// </summary>
        void Application.IActivityLifecycleCallbacks.OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityCreated
        {
            add => ActivityCreatedInUiThread += value;
            remove => ActivityCreatedInUiThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityDestroyed
        {
            add => ActivityDestroyedInUiThread += value;
            remove => ActivityDestroyedInUiThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityStarted
        {
            add => ActivityStartedInUiThread += value;
            remove => ActivityStartedInUiThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityStopped
        {
            add => ActivityStoppedInUiThread += value;
            remove => ActivityStoppedInUiThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityResumed
        {
            add => ActivityResumedInUiThread += value;
            remove => ActivityResumedInUiThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityPaused
        {
            add => ActivityPausedInUiThread += value;
            remove => ActivityPausedInUiThread -= value;
        }

        /// <summary>
        /// Unregistration runs only on an explicit dispose (disposing true), not when the base
        /// class disposes from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _droidApplication.UnregisterActivityLifecycleCallbacks(this);
            }

            base.Dispose(disposing);
        }
    }
}
