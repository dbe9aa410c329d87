/*
 * Turns the date picker dialog's date-set callback into a .NET DateSet event. The year, month and
 * day arguments go unused; the event carries the picker view's own DateTime value instead.
 */
using System;
using Android.App;
using Android.Widget;
using Java.Lang;
using DatePicker = Android.Widget.DatePicker;
using IOnDateSetListener = Android.App.DatePickerDialog.IOnDateSetListener;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnDateSetListenerWrapper : Object, DatePickerDialog.IOnDateSetListener
    {
        public event EventHandler<DateTime> DateSet;

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            DateSet?.Invoke(this, view.DateTime);
        }
    }
}
