/*
 * Holds a TimeSpan behind an edit control: a click opens a time picker seeded with the current
 * Time and stores the picked value only when the result succeeds.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;

using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.TimeEditText")]
    public class TimeEditText : DialogEditText
    {
        private TimeSpan _timeTime;

        public TimeEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TimeEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler TimeChanged;

        public TimeSpan Time
        {
            get => _timeTime;
            set
            {
                // Equal values return early, so TimeChanged fires only on a real change.
                if (_timeTime == value)
                {
                    return;
                }

                _timeTime = value;

                TimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override async void OnClick(object sender, EventArgs e)
        {
            // The picker is disposed when OnClick exits, after the awaited dialog completes.
            using var datePicker = new DecoratedTimePicker(Context);
            // A cancelled dialog is caught and ignored, leaving Time unchanged.
            try
            {
                var d = await datePicker.ShowAsync(DialogTitle, Time);
                if (d.IsSuccess)
                {
                    Time = d.Value;
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
