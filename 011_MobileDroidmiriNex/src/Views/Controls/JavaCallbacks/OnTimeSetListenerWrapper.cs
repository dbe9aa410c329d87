/*
 * Turns the time picker dialog's time-set callback into a .NET TimeSet event whose TimeSpan is
 * built from the reported hour and minute with zero seconds, so 14 and 5 give 14:05:00.
 */
using System;
using Android.App;
using Android.Widget;
using Java.Lang;
using TimePicker = Android.Widget.TimePicker;
using IOnTimeSetListener = Android.App.TimePickerDialog.IOnTimeSetListener;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnTimeSetListenerWrapper : Object, TimePickerDialog.IOnTimeSetListener
    {
        public event EventHandler<TimeSpan> TimeSet;

        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            TimeSet?.Invoke(this, new TimeSpan(hourOfDay, minute, 0));
        }
    }
}
