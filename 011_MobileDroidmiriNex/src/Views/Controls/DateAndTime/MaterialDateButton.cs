/*
 * A text-field style control that opens a date or time picker when the field, or its end or error
 * icon, is tapped, and stores the picked value. Mode chooses both the end icon and which picker
 * opens. A successful pick writes Date or TimeOfDay and raises the matching change event, while a
 * cancellation leaves the value untouched. The displayed text is not derived from the value;
 * callers set it through SetDateText.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls.DateAndTime;

[Register("ctrader.MaterialDateButton")]
public sealed class MaterialDateButton : FrameLayout, IEnableControl, View.IOnClickListener
{
    private DateTime? _date;
    private string? _dialogTitle;
    private DateTimeSelectionKind _mode;
    private TimeSpan? _timeOfDay;

    public MaterialDateButton(Context? context, IAttributeSet? attrs) : base(context, attrs)
    {
        // Inflates the layout into this FrameLayout so the child lookups below can find the text
        // input views.
        LayoutInflater.From(context)?.Inflate(Resource.Layout.material_date_button, this, true);

        TextInputLayout.SetEndIconOnClickListener(this);
        TextInputLayout.SetErrorIconOnClickListener(this);

        // Icon clicks arrive through View.IOnClickListener and taps on the text arrive through the
        // Click event; both end up in HandleClick.
        TextInputEditText.Click += OnClick;
    }

    public DateTimeSelectionKind Mode
    {
        get => _mode;
        set
        {
            _mode = value;
            // Time gets the clock icon; every other mode gets the calendar icon.
            TextInputLayout.EndIconDrawable =
                SetImage(value == DateTimeSelectionKind.Time
                    ? Resource.Drawable.ic_clock
                    : Resource.Drawable.ic_date_picker);
        }
    }

    public DateTime? Date
    {
        get => _date;
        [UsedImplicitly]
        set
        {
            // Re-assigning the same date does not raise DateChanged, unlike TimeOfDay, which
            // raises its event on every assignment.
            if (_date == value)
            {
                return;
            }

            _date = value;
            DateChanged.Raise(null);
        }
    }

    public TimeSpan? TimeOfDay
    {
        get => _timeOfDay;
        [UsedImplicitly]
        set
        {
            _timeOfDay = value;
            TimeOfDayChanged.Raise(null);
        }
    }

    [UsedImplicitly]
    public string? Error
    {
        get => TextInputLayout.Error;
        // Blank or whitespace-only text is stored as null, which clears the error instead of
        // showing an empty one.
        set => TextInputLayout.Error = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    public override bool Enabled
    {
        get => base.Enabled;

        set
        {
            base.Enabled = value;

            if (TextInputLayout != null)
            {
                // The disabled state is shown by dimming both child views to 40% opacity as well
                // as disabling them.
                TextInputLayout.Alpha = value ? 1f : 0.4f;
                TextInputLayout.Enabled = value;
            }

            if (TextInputEditText != null)
            {
                TextInputEditText.Alpha = value ? 1f : 0.4f;
                TextInputEditText.Enabled = value;
            }
        }
    }

    public void OnClick(View? v)
    {
        HandleClick();
    }

    private void OnClick(object? sender, EventArgs e)
    {
        HandleClick();
    }

    /// <summary>
    /// Selected is set while a picker is open and cleared after it closes. Because this is async
    /// void, only OperationCanceledException is caught and any other exception propagates.
    /// </summary>
    private async void HandleClick()
    {
        Selected = true;

        if (Context == null || !Enabled)
        {
            return;
        }

        // Falls back to the localized date title in both modes when no title has been set.
        var title = _dialogTitle ?? MobileStrings.Date;

        // Only DateCalendar opens the date picker. All other modes open the time picker, which
        // starts from midnight when no time is set.
        if (Mode == DateTimeSelectionKind.DateCalendar)
        {
            var defaultDateTime = DateTime.Now;

            try
            {
                var result = await DateTimePickers.ShowDateAsync(title, Date ?? defaultDateTime);

                if (result.IsSuccess)
                {
                    Date = result.Value;
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
        else
        {
            try
            {
                var result = await DateTimePickers.ShowTimeAsync(title, TimeOfDay ?? TimeSpan.Zero);

                if (result.IsSuccess)
                {
                    TimeOfDay = result.Value;
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        Selected = false;
    }

    private Drawable? SetImage(int id)
    {
        var context = Context;

        return context == null ? null : context.Resources?.GetDrawable(id, context.Theme);
    }

    public void SetHint(string? value)
    {
        TextInputLayout.Hint = value;
    }

    public void SetDateText(string? value)
    {
        TextInputEditText.Text = value;
    }

    public void SetDialogTitle(string? value)
    {
        _dialogTitle = value;
    }

    public void SetHintTextColor(Android.Graphics.Color color)
    {
        TextInputLayout.DefaultHintTextColor = Android.Content.Res.ColorStateList.ValueOf(color);
    }

    public void SetMainTextColor(Android.Graphics.Color color)
    {
        TextInputEditText.SetTextColor(color);
    }

    [UsedImplicitly]
    public event EventHandler? DateChanged;

    [UsedImplicitly]
    public event EventHandler? TimeOfDayChanged;

    /// <summary>
    /// Looked up by id on every access rather than cached.
    /// </summary>
    private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.textInputLayout);

    private TextInputEditText TextInputEditText =>
        FindViewById<TextInputEditText>(Resource.Id.textInputEditText);
}
