/*
 * Schedules a one-shot broadcast to AlarmReceiver after a delay.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    public class SingularAlarmCreator : ISingularAlarmCreator
    {
        private readonly AlarmManager _alarmManager;
        private readonly PendingIntent _pendingIntent;

        private readonly Context _context = Application.Context;

        public SingularAlarmCreator()
        {
            _alarmManager = (AlarmManager)_context.GetSystemService(Context.AlarmService);

            var intent = new Intent(_context, typeof(AlarmReceiver));
            // The single pending intent is built once, and every Set call uses it, so a new alarm
            // replaces any pending one.
            _pendingIntent = PendingIntent.GetBroadcast(_context, 0, intent, PendingIntentFlags.CancelCurrent.WithImmutableFlag());
        }

        public void CreateAlarm(TimeSpan delay)
        {
            var delayMillis = delay.TotalMilliseconds.TruncateToInt();
            // Elapsed-realtime time ignores wall-clock changes, and this non-wakeup alarm type
            // waits for the device to be awake before firing.
            _alarmManager?.Set(AlarmType.ElapsedRealtime, SystemClock.ElapsedRealtime() + delayMillis, _pendingIntent);
        }
    }
}
