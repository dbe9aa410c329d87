/*
 * Six events, one for each Android activity lifecycle step (created, started, resumed, paused,
 * stopped, destroyed), each passing the activity concerned.
 */
using System;
using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
	public interface IActivitiesLifecycleEventsSource
	{
		event Action<Activity> ActivityCreated;
		event Action<Activity> ActivityDestroyed;
		event Action<Activity> ActivityResumed;
		event Action<Activity> ActivityPaused;
		event Action<Activity> ActivityStarted;
		event Action<Activity> ActivityStopped;
	}
}
