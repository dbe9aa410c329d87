/*
 * Handles an alarm delivered as an Android intent.
 */
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
	public interface IAlarmHandler
	{
		void Handle(Intent intent);
	}
}
