/*
 * Narrow view of the Android application: its content resolver, plus registering and unregistering
 * activity lifecycle callbacks.
 */
using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
	public interface IDroidApplication
	{
		ContentResolver ContentResolver { get; }

		void RegisterActivityLifecycleCallbacks(Application.IActivityLifecycleCallbacks listener);

		void UnregisterActivityLifecycleCallbacks(Application.IActivityLifecycleCallbacks listener);
	}
}
