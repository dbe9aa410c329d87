/*
 * A read-only edit text that opens the date picker on tap, stores the picked date and raises
 * DateChanged when the calendar day changes. The cursor and focus are disabled so that taps act as
 * clicks instead of starting text entry.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
namespace Mobile.Droid.miriNex.Views.Controls.DateAndTime;

[Register("ctrader.NullableDateEditText")]
public sealed class NullableDateEditText : DecoratedEditText
{
    private DateTime? _dateTime;
    private DateTime _defaultDateTimeFoPicker;

    public NullableDateEditText(Context? context, IAttributeSet? attrs) : base(context, attrs)
    {
        EditText.SetCursorVisible(false);
        EditText.Focusable = false;
        EditText.FocusableInTouchMode = false;
    }

    public NullableDateEditText(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public string? DialogTitle { get; set; }

    public DateTime? Date
    {
        get => _dateTime;
        set
        {
            // Only the day is compared, with null treated as DateTime.MinValue. A new value on the
            // same day, or null versus a value on DateTime.MinValue's day, is ignored and keeps
            // the old time.
            if (_dateTime.GetValueOrDefault().Date == value.GetValueOrDefault().Date)
            {
                return;
            }

            _dateTime = value;
            DateChanged.Raise(this);
        }
    }
    
    public DateTime DefaultDateTimeForPicker
    {
        get => _defaultDateTimeFoPicker;
        set
        {
            if (_defaultDateTimeFoPicker == value)
            {
                return;
            }

            _defaultDateTimeFoPicker = value;
            DefaultDateTimeFoPickerChanged.Raise(this);
        }
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        // Subscribing on attach and unsubscribing on detach keeps exactly one handler while the
        // view is in a window.
        EditText.Click += OnClick;
    }

    protected override void OnDetachedFromWindow()
    {
        EditText.Click -= OnClick;
        base.OnDetachedFromWindow();
    }

    public event EventHandler? DateChanged;
    
    public event EventHandler? DefaultDateTimeFoPickerChanged;

    private async void OnClick(object? sender, EventArgs e)
    {
        // DefaultDateTimeForPicker seeds the picker only while Date is null.
        var result = await DateTimePickers.ShowDateAsync(DialogTitle, Date ?? DefaultDateTimeForPicker);

        if (result.IsSuccess)
        {
            Date = result.Value;
        }
    }
}
