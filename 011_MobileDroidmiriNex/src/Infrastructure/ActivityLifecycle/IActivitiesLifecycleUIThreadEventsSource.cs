/*
 * Declares the same six activity lifecycle events as IActivitiesLifecycleEventsSource, but as a
 * distinct contract that consumers request by type.
 */
using System;
using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
	public interface IActivitiesLifecycleUIThreadEventsSource
	{
		event Action<Activity> ActivityCreated;
		event Action<Activity> ActivityDestroyed;
		event Action<Activity> ActivityResumed;
		event Action<Activity> ActivityPaused;
		event Action<Activity> ActivityStarted;
		event Action<Activity> ActivityStopped;
	}
}
