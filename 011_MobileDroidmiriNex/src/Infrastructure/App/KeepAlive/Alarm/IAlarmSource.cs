/*
 * Raises Alarm with the intent that delivered it.
 */
using System;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
	public interface IAlarmSource
	{
		event Action<Intent> Alarm;
	}
}
