/*
 * A tappable frame with a hint label and a value label that opens a date picker or a time picker,
 * depending on Mode, and stores the result in Date or TimeOfDay. Date raises DateChanged only when
 * the value actually changes. TimeOfDay raises TimeOfDayChanged on every set. The control never
 * writes the picked value into its labels; callers do that through SetDateText and SetHint. The
 * colour helpers build a ColorStateList in which the enabled state uses the given colour, while
 * the other states are copied from the hint label's current colours.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [global::Android.Runtime.Register("ctrader.MaterialDateButton")]
    public sealed class MaterialDateButton : FrameLayout, IEnableControl
    {
        private DateTime? _date;
        private TimeSpan? _timeOfDay;

        public MaterialDateButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Inflated with attachToRoot true, so both labels become children of this frame and
            // the FindViewById lookups below can find them.
            LayoutInflater.From(context).Inflate(Resource.Layout.material_date_button, this, true);

            Click += OnClick;
        }

        public DateTimeSelectionKind Mode { get; set; }
        
        [UsedImplicitly]
        public event EventHandler DateChanged;

        [UsedImplicitly]
        public event EventHandler TimeOfDayChanged;

        public DateTime? Date
        {
            get => _date;

            [UsedImplicitly]
            set
            {
                // The equality check stops a rebind of the same date from raising DateChanged
                // again.
                if (_date != value)
                {
                    _date = value;

                    DateChanged.Raise();
                }
            }
        }

        public TimeSpan? TimeOfDay
        {
            get => _timeOfDay;

            [UsedImplicitly]
            set
            {
                // Unlike Date, there is no equality check, so setting the same time still raises
                // the event.
                _timeOfDay = value;

                TimeOfDayChanged.Raise();
            }
        }

        /// <summary>
        /// Looked up on every access rather than cached.
        /// </summary>
        private TextView HintTextView => FindViewById<TextView>(Resource.Id.HintTextView);
        private TextView DateTextView => FindViewById<TextView>(Resource.Id.DateTextView);

        [UsedImplicitly]
        public string Error
        {
            get => HintTextView.Error;
            // A blank or whitespace message becomes null, which clears the error indicator instead
            // of showing an empty one.
            set => HintTextView.Error = string.IsNullOrWhiteSpace(value) ? null : value;
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;

                // When the control is disabled, both labels are dimmed to 40% opacity and disabled
                // too; each label is skipped if it cannot be found.
                if (HintTextView != null)
                {
                    HintTextView.Alpha = value ? 1f : 0.4f;
                    HintTextView.Enabled = value;
                }

                if (DateTextView != null)
                {
                    DateTextView.Alpha = value ? 1f : 0.4f;
                    DateTextView.Enabled = value;
                }
            }
        }

        /// <summary>
        /// An async void click handler. Selected is set to true while the picker is open and reset
        /// after it closes.
        /// </summary>
        private async void OnClick(object sender, EventArgs e)
        {
            Selected = true;

            if (Context == null || !Enabled)
            {
                return;
            }

            // The picker title is the hint text, or the localized "Date" string when the hint
            // label is missing.
            var title = HintTextView?.Text ?? MobileStrings.Date;

            // Any Mode other than Date opens the time picker.
            if (Mode == DateTimeSelectionKind.Date)
            {
                var now = DateTime.Now;

                using (var datePicker = new DecoratedDatePicker(Context, true))
                {
                    try
                    {
                        // The picker opens on the current Date, or on the local current time when
                        // Date is unset. Only a successful result is stored; cancellation is
                        // swallowed.
                        var result = await datePicker.ShowAsync(title, Date ?? now);

                        if (result.IsSuccess)
                        {
                            Date = result.Value;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // ignored
                    }
                }
            }
            else
            {
                using (var datePicker = new DecoratedTimePicker(Context))
                {
                    try
                    {
                        // An unset TimeOfDay opens the picker at midnight (TimeSpan.Zero).
                        var result = await datePicker.ShowAsync(title, TimeOfDay ?? TimeSpan.Zero);

                        if (result.IsSuccess)
                        {
                            TimeOfDay = result.Value;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // ignored
                    }
                }
            }

            Selected = false;
        }

        public void SetHintTextColor(Color color)
        {
            // The hint label's current colours supply the colours for the non-enabled states.
            var textColor = SetDefaultColorToColorStateList(color, HintTextView?.TextColors);
            HintTextView!.SetTextColor(textColor);
        }

        private Android.Content.Res.ColorStateList SetDefaultColorToColorStateList(Color color,
            Android.Content.Res.ColorStateList colorStateList)
        {

            // ColorStateList returns the colour of the first spec that matches, so the enabled
            // entry comes first and a disabled view matches the second entry. Each spec pairs by
            // index with the colours array below.
            var states = new int[][]
			{
                new int[] { Android.Resource.Attribute.StateEnabled },
                new int[] { -Android.Resource.Attribute.StateEnabled },
                new int[] { -Android.Resource.Attribute.StateChecked },
                new int[] { Android.Resource.Attribute.StatePressed }
			};

            // Only the first colour is new. The other colours are read from the existing list,
            // with black as the fallback when no state matches.
            var colors = new int[]
            {
                (int) color,
                colorStateList.GetColorForState(new[] { -Android.Resource.Attribute.StateEnabled }, Color.Black),
                colorStateList.GetColorForState(new[] { -Android.Resource.Attribute.StateChecked }, Color.Black),
                colorStateList.GetColorForState(new[] { Android.Resource.Attribute.StatePressed }, Color.Black)
            };

            return new Android.Content.Res.ColorStateList(states, colors);
        }

        public void SetMainTextColor(Color color)
        {
            // The value label gets its non-enabled colours from the hint label's list, not from
            // its own.
            var value = SetDefaultColorToColorStateList(color, HintTextView?.TextColors);
            DateTextView?.SetTextColor(value);
        }

        public void SetHint(string value)
        {
            HintTextView!.Text = value;
        }

        public void SetDateText(string value)
        {
            DateTextView!.Text = value;
        }
    }
}
