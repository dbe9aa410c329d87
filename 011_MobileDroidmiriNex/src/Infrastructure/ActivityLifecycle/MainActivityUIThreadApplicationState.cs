/*
 * Tracks whether MainActivity is started (IsActive, inherited from ApplicationStateBase) and
 * whether it is paused (IsPaused). It subscribes to four UI-thread lifecycle events in the
 * constructor and unsubscribes from them in Dispose. Each handler asserts that it runs on the UI
 * thread and ignores every activity that is not a MainActivity, so other screens never change
 * these flags.
 */
using System;
using Android.App;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    internal class MainActivityUIThreadApplicationState : ApplicationStateBase, IMainActivityUIThreadApplicationState
    {
        private readonly IActivitiesLifecycleUIThreadEventsSource _activitiesLifecycleUIThreadEventsSource;

        public MainActivityUIThreadApplicationState(IActivitiesLifecycleUIThreadEventsSource activitiesLifecycleUIThreadEventsSource)
        {
            _activitiesLifecycleUIThreadEventsSource = activitiesLifecycleUIThreadEventsSource;
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted += OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped += OnActivityStopped;
            _activitiesLifecycleUIThreadEventsSource.ActivityPaused += OnActivityPaused;
            _activitiesLifecycleUIThreadEventsSource.ActivityResumed += OnActivityResumed;
        }

        /// <summary>
        /// False until MainActivity's first pause, and set back to false on each resume; it is
        /// independent of IsActive, which follows start and stop.
        /// </summary>
        public bool IsPaused { get; private set; }

        private void OnActivityResumed(Activity activity)
        {
            // The flags are written without locking, so handlers rely on UI-thread delivery from
            // the UI-thread event source.
            ThreadAssert.IsUI();
            if (IsMainActivity(activity))
            {
                IsPaused = false;
            }
        }

        private void OnActivityPaused(Activity activity)
        {
            ThreadAssert.IsUI();
            if (IsMainActivity(activity))
            {
                IsPaused = true;
            }
        }

        private void OnActivityStopped(Activity activity)
        {
            ThreadAssert.IsUI();
            if (IsMainActivity(activity))
            {
                IsActive = false;
            }
        }

        private void OnActivityStarted(Activity activity)
        {
            ThreadAssert.IsUI();
            if (IsMainActivity(activity))
            {
                IsActive = true;
            }
        }

        /// <summary>
        /// A type test, so subclasses of MainActivity also count as the main activity.
        /// </summary>
        private static bool IsMainActivity(IDisposable activity) => activity is MainActivity;

        /// <summary>
        /// Detaches the same four handlers attached in the constructor; without this the event
        /// source would keep the instance alive and keep updating it.
        /// </summary>
        public void Dispose()
        {
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted -= OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped -= OnActivityStopped;
            _activitiesLifecycleUIThreadEventsSource.ActivityPaused -= OnActivityPaused;
            _activitiesLifecycleUIThreadEventsSource.ActivityResumed -= OnActivityResumed;
        }
    }
}
