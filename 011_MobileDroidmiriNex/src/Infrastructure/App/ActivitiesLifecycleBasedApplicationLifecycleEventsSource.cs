/*
 * Turns per-activity start and stop notifications into application-wide foreground and background
 * events by counting the activities that are started. The count goes up on each ActivityStarted
 * and down on each ActivityStopped. Only the step from zero to one raises the foreground pair, and
 * only the step back to zero raises the background pair. Each pair is raised first on the thread
 * that delivered the activity callback, then as a task scheduled on the main-thread dispatcher.
 * Both interfaces expose the same event names, and each is mapped onto its own private event, so a
 * subscriber chooses the thread by the interface it subscribes through.
 */
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;
using System;
using System.Threading;
using System.Threading.Tasks;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class ActivitiesLifecycleBasedApplicationLifecycleEventsSource : IApplicationLifecycleEventsSource, IApplicationLifecycleUIThreadEventsSource, IDisposable
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IActivitiesLifecycleUIThreadEventsSource _activitiesLifecycleUIThreadEventsSource;
        /// <summary>
        /// The number of activities between start and stop. While one activity replaces another,
        /// the count stays above zero as long as the new one starts before the old one stops, so no
        /// background and foreground pair is raised.
        /// </summary>
        private int _startedActivitiesCount;

        public ActivitiesLifecycleBasedApplicationLifecycleEventsSource(IActivitiesLifecycleUIThreadEventsSource activitiesLifecycleUIThreadEventsSource, IMainThreadDispatcher mainThreadDispatcher)
        {
            _activitiesLifecycleUIThreadEventsSource = activitiesLifecycleUIThreadEventsSource;
            _mainThreadDispatcher = mainThreadDispatcher;
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted += OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped += OnActivityStopped;
        }

        private async void OnActivityStarted(Activity activity)
        {
            // Example: a count of 0 becomes 1 here and foreground fires. A second activity
            // starting makes it 2 and nothing fires.
            _startedActivitiesCount++;

            if (_startedActivitiesCount == 1)
            {
                EnterForegroundInUIThread?.Invoke();

                // The dispatcher is passed as the TaskScheduler, so the main-thread subscribers
                // run wherever that dispatcher executes its queue, after the UI-thread subscribers
                // have already returned.
                await Task.Factory.StartNew(
                    () => EnterForegroundInMainThread?.Invoke(),
                    CancellationToken.None,
                    TaskCreationOptions.None,
                    _mainThreadDispatcher);
            }
        }

        private async void OnActivityStopped(Activity activity)
        {
            _startedActivitiesCount--;

            // Only a drop to exactly zero counts as going to background. Going from 2 to 1 does
            // nothing; going from 1 to 0 fires.
            if (_startedActivitiesCount == 0)
            {
                EnterBackgroundInUIThread?.Invoke();

                await Task.Factory.StartNew(
                    () => EnterBackgroundInMainThread?.Invoke(),
                    CancellationToken.None,
                    TaskCreationOptions.None,
                    _mainThreadDispatcher);
            }
        }

        #region Implementation of IApplicationLifecycleEventsSource

        /// <summary>
        /// Subscribing through this interface attaches the handler to the main-thread events, which
        /// are raised through the dispatcher.
        /// </summary>
        event Action IApplicationLifecycleEventsSource.EnterForeground
        {
            add => EnterForegroundInMainThread += value;
            remove => EnterForegroundInMainThread -= value;
        }

        event Action IApplicationLifecycleEventsSource.EnterBackground
        {
            add => EnterBackgroundInMainThread += value;
            remove => EnterBackgroundInMainThread -= value;
        }

        private event Action EnterForegroundInMainThread;
        private event Action EnterBackgroundInMainThread;

        #endregion

        #region Implementation of IApplicationLifecycleUIThreadEventsSource

        /// <summary>
        /// Subscribing through this interface attaches the handler to the UI-thread events, which
        /// are invoked directly inside the activity callbacks.
        /// </summary>
        event Action IApplicationLifecycleUIThreadEventsSource.EnterBackground
        {
            add => EnterBackgroundInUIThread += value;
            remove => EnterBackgroundInUIThread -= value;
        }

        event Action IApplicationLifecycleUIThreadEventsSource.EnterForeground
        {
            add => EnterForegroundInUIThread += value;
            remove => EnterForegroundInUIThread -= value;
        }

        private event Action EnterForegroundInUIThread;
        private event Action EnterBackgroundInUIThread;

        #endregion
        
        /// <summary>
        /// Only the activity-source handlers are detached here; handlers that subscribers attached
        /// to this object's events stay attached.
        /// </summary>
        public void Dispose()
        {
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted -= OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped -= OnActivityStopped;
        }
    }
}
