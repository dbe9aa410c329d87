/*
 * Turns each handled alarm intent into an Alarm event carrying the same intent, so one object is
 * both the handler and the event source.
 */
using System;
using Android.Content;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    public class AlarmEventSource : IAlarmSource, IAlarmHandler
    {
        public void Handle(Intent intent)
        {
            Alarm.Raise(intent);
        }

        public event Action<Intent> Alarm;
    }
}
