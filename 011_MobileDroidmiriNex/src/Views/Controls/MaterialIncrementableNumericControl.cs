/*
 * A numeric entry field with decrement and increment buttons that keeps a decimal value within
 * optional bounds. The value lives only in the edit text: reads parse the text, and writes go
 * through SetValueWithValidation, which clamps when MinValue is below MaxValue, dims the buttons
 * and raises ValueChanged unless it is suppressed. Tap-and-hold behaviors are created on attach
 * and disposed on detach. A short tap applies one StepSize on release, while holding fires
 * repeated triggers whose step grows as the hold goes on and resets on button-up. Typed text is
 * checked in OnEditTextChanged and reformatted when focus is lost.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader." + nameof(MaterialIncrementableNumericControl))]
    public sealed partial class MaterialIncrementableNumericControl : FrameLayout, IEnableControl
    {
        /// <summary>
        /// Interval handed to both tap-and-hold behaviors, setting how often a held button fires
        /// Triggered.
        /// </summary>
        readonly TimeSpan _delayBetweenTriggers = 200.Milliseconds();
        readonly TimeSpan _idleTime = 1.Seconds();
        /// <summary>
        /// Captured from the inflated layout before any dimming, because UpdateButtonsTransparency
        /// sets alpha to a quarter of these values and must be able to restore the full value.
        /// </summary>
        readonly float _decrementOriginalAlpha;
        readonly float _incrementOriginalAlpha;
        TapAndHoldTriggerBehavior _decrementTapAndHoldTriggerBehavior;
        string _error;
        TapAndHoldTriggerBehavior _incrementTapAndHoldTriggerBehavior;
        /// <summary>
        /// Set when multiplying CurrentStep overflows; it freezes the step until
        /// ResetAfterButtonUpTriggered clears it.
        /// </summary>
        bool _isCurrentStepOverflow;
        /// <summary>
        /// Set when adding the step to Value overflows; later triggers in the same hold then do
        /// nothing until button-up.
        /// </summary>
        bool _isValueOverflow;
        /// <summary>
        /// Null until MaxDigitsAfterDot is set; ApplyFilters then falls back to a two-digit filter.
        /// </summary>
        int? _maxDigitsAfterDot;
        /// <summary>
        /// The defaults span the full decimal range, so nothing is clamped until a narrower range
        /// is set.
        /// </summary>
        decimal _maxValue = decimal.MaxValue;
        decimal _minValue = decimal.MinValue;
        /// <summary>
        /// Counts hold triggers since the last button-up; while it is above zero, OnEditTextChanged
        /// ignores the text writes the hold causes, because the Value setter has already validated
        /// them.
        /// </summary>
        int _triggerCount;
        /// <summary>
        /// Raised flag mutes ValueChanged while ApplyFilters reformats the text for a new digit
        /// count.
        /// </summary>
        bool _isValueChangedEventDisabled;
        decimal? _defaultValue;

        /// <summary>
        /// Amount for a single tap and the starting step of a hold.
        /// </summary>
        public decimal StepSize { get; set; } = 1;

        public MaterialIncrementableNumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The layout is attached to this view, and child views are looked up by id on each
            // access through the properties at the end.
            LayoutInflater.From(context).NotNull().Inflate(Resource.Layout.view_material_incrementable_numeric_control, this, true);

            // Number keyboard that allows a sign and a decimal point.
            EditText.InputType = InputTypes;
            
            _decrementOriginalAlpha = DecrementButton.Alpha;
            _incrementOriginalAlpha = IncrementButton.Alpha;

            // Installs the default two-digit filter, because _maxDigitsAfterDot is still null
            // here, and formats the initial text.
            ApplyFilters();
        }

        /// <summary>
        /// Changing a bound only updates button dimming; the current value is not clamped again
        /// until the next write.
        /// </summary>
        public decimal MaxValue
        {
            get => _maxValue;
            [UsedImplicitly]
            set
            {
                _maxValue = value;
                UpdateButtonsTransparency();
            }
        }

        public decimal MinValue
        {
            get => _minValue;
            [UsedImplicitly]
            set
            {
                _minValue = value;
                UpdateButtonsTransparency();
            }
        }

        public decimal? DefaultValue
        {
            get => _defaultValue;
            [UsedImplicitly]
            set => _defaultValue = value;
        }

        /// <summary>
        /// Parsed from the text on every read, so empty or unparseable text reads as zero.
        /// </summary>
        public decimal Value
        {
            get => EditText.Text.ParseDecimalOrDefault(decimal.Zero);
            set
            {
                // Zero for an emptied field (its own value, handed back by a binding) leaves it empty.
                if (value == decimal.Zero && EditText.Text == string.Empty)
                {
                    return;
                }

                // Example with MinValue 0 and MaxValue 10: setting 15 writes "10" to the text and
                // still raises ValueChanged.
                SetValueWithValidation(value, true);
            }
        }

        public string Hint
        {
            get => TextInputLayout.Hint;
            set => TextInputLayout.Hint = value;
        }

        public string Error
        {
            get => _error;
            [UsedImplicitly]
            set
            {
                _error = value;
                ErrorTextView.Text = value;
                // The error line is shown only when the message has characters.
                ErrorTextView.Visibility = value.HasChars().ToViewState();
            }
        }

        static InputTypes InputTypes => InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal | InputTypes.ClassNumber;

        /// <summary>
        /// Step added by each hold trigger. UpdateCurrentStepIfNeeded sets it, and button-up resets
        /// it to StepSize.
        /// </summary>
        decimal CurrentStep { get; set; }

        public int? MaxDigitsAfterDot
        {
            // Reads the digit count from the DecimalInputFilter currently installed on the edit
            // text rather than from the field. ApplyFilters always installs exactly one such
            // filter.
            get => EditText.GetFilters().NotNull().OfType<DecimalInputFilter>().SingleOrDefault()?.MaxDigitsAfterDot;
            [UsedImplicitly]
            set
            {
                // Null is ignored, so the earlier digit count and filter stay in place.
                if (value == null)
                {
                    return;
                }

                _maxDigitsAfterDot = value;
                // Reformatting for the new digit count changes the text, so ValueChanged is muted
                // around ApplyFilters.
                _isValueChangedEventDisabled = true;
                ApplyFilters();
                _isValueChangedEventDisabled = false;
            }
        }

        public override bool Enabled
        {
            get => EditText.Enabled;
            set
            {
                EditText.Enabled = value;
                // A disabled field shows its text at 40% opacity.
                EditText.Alpha = value ? 1 : 0.4f;
                DecrementButton.Enabled = value;
                IncrementButton.Enabled = value;
                // Must run after the buttons' Enabled is set, because UpdateButtonsTransparency
                // reads Enabled.
                UpdateButtonsTransparency();
            }
        }

        /// <summary>
        /// On focus loss the text is rewritten in canonical form, so a field left empty while
        /// typing becomes a formatted zero.
        /// </summary>
        void OnEditTextFocusChanged(object sender, FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                return;
            }

            UpdateEditTextValue(Value);
        }

        /// <summary>
        /// Bounds are enforced only when MinValue is strictly below MaxValue; equal or inverted
        /// bounds turn clamping off.
        /// </summary>
        bool IsMaxMinValid()
        {
            return _minValue < _maxValue;
        }

        /// <summary>
        /// An out-of-range value always writes the bound to the text, even when updateEditText is
        /// false. An in-range value is written only when updateEditText is true, so typed text
        /// within range is kept as typed. Example with MaxValue 10: typing 12 replaces the text
        /// with "10".
        /// </summary>
        void SetValueWithValidation(decimal value, bool updateEditText)
        {
            if (IsMaxMinValid() && value < MinValue)
            {
                UpdateEditTextValue(MinValue);
            }
            else if (IsMaxMinValid() && MaxValue < value)
            {
                UpdateEditTextValue(MaxValue);
            }
            else if (updateEditText)
            {
                UpdateEditTextValue(value);
            }

            UpdateButtonsTransparency();

            if (_isValueChangedEventDisabled)
            {
                return;
            }

            ValueChanged.Raise(this);
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        string ValueToString(decimal value)
        {
            // The digit count comes from the installed filter, and -1 is passed when none is
            // found.
            var digitsInfo = new DigitsInfo(MaxDigitsAfterDot ?? -1, 0);

            return digitsInfo.FormatPrice(value);
        }

        /// <summary>
        /// Skipping identical text avoids firing TextChanged again and starting a redundant
        /// validation round through OnEditTextChanged.
        /// </summary>
        void UpdateEditTextValue(decimal value)
        {
            var text = ValueToString(value);
            if (text == EditText.Text)
            {
                return;
            }

            EditText.Text = text;
        }

        /// <summary>
        /// Tapping the error line restores DefaultValue when one is set; otherwise the tap does
        /// nothing.
        /// </summary>
        void OnEditTextErrorTextClicked(object sender, EventArgs eventArgs)
        {
            if (DefaultValue != null)
            {
                Value = DefaultValue.Value;
            }
        }

        void OnIncrementTriggered() => OnTriggered(1);

        void OnDecrementTriggered() => OnTriggered(-1);

        /// <summary>
        /// Sign is +1 for increment and -1 for decrement. Once an addition overflows, the rest of
        /// the hold is ignored.
        /// </summary>
        void OnTriggered(int sign)
        {
            if (_isValueOverflow)
            {
                return;
            }

            ++_triggerCount;

            UpdateCurrentStepIfNeeded();

            try
            {
                // Decimal addition throws OverflowException near decimal.MaxValue or MinValue. The
                // Value setter then clamps the result and rewrites the text.
                Value += sign * CurrentStep;
            }
            catch (OverflowException)
            {
                _isValueOverflow = true;
            }
        }

        /// <summary>
        /// A hold starts at StepSize and speeds up: every TriggersPerStepIncrease triggers the step
        /// grows tenfold, until growing it would overflow.
        /// </summary>
        void UpdateCurrentStepIfNeeded()
        {
            if (_triggerCount == 1)
            {
                CurrentStep = StepSize;
                return;
            }

            // Example with StepSize 0.5: trigger 1 sets the step to 0.5, triggers 2 to 9 keep it,
            // trigger 10 raises it to 5 and trigger 20 raises it to 50.
            if (_isCurrentStepOverflow || _triggerCount % TriggersPerStepIncrease != 0)
            {
                return;
            }

            try
            {
                CurrentStep *= 10;
            }
            catch (OverflowException)
            {
                _isCurrentStepOverflow = true;
            }
        }

        const int TriggersPerStepIncrease = 10;

        /// <summary>
        /// Used for short taps; an overflowing addition is dropped and the value stays unchanged.
        /// </summary>
        void TryIncrement()
        {
            try
            {
                Value += StepSize;
            }
            catch (OverflowException){}
        }

        void TryDecrement()
        {
            try
            {
                Value -= StepSize;
            }
            catch (OverflowException){}
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // New behaviors are attached on every attach, because OnDetachedFromWindow disposes
            // them and sets the fields to null.
            _decrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(DecrementButton, _delayBetweenTriggers);
            _incrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(IncrementButton, _delayBetweenTriggers);

            _decrementTapAndHoldTriggerBehavior.Triggered += OnDecrementTriggered;
            _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnDecrementButtonUpTriggered;

            _incrementTapAndHoldTriggerBehavior.Triggered += OnIncrementTriggered;
            _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnIncrementButtonUpTriggered;

            // The error color is resolved from the theme's colorError each time the control is
            // attached.
            var errorColor = this.GetMaterialColor(Resource.Attribute.colorError);
            ErrorTextView.SetTextColor(errorColor);

            EditText.TextChanged += OnEditTextChanged;
            EditText.FocusChange += OnEditTextFocusChanged;

            ErrorTextView.Click += OnEditTextErrorTextClicked;
        }

        /// <summary>
        /// Clears the hold state so the next hold starts again from StepSize with no overflow
        /// flags.
        /// </summary>
        void ResetAfterButtonUpTriggered()
        {
            _triggerCount = 0;
            CurrentStep = StepSize;
            _isValueOverflow = false;
            _isCurrentStepOverflow = false;
        }

        /// <summary>
        /// The reset runs first, so _triggerCount is zero and the text change from a tap goes
        /// through OnEditTextChanged. A long tap has already applied its steps through Triggered,
        /// so only a short tap adds one StepSize here.
        /// </summary>
        void OnIncrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            if (!isLongTap)
            {
                TryIncrement();
            }
        }

        void OnDecrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            if (!isLongTap)
            {
                TryDecrement();
            }
        }

        /// <summary>
        /// Text typed by the user and text written by the setter outside a hold both pass through
        /// here.
        /// </summary>
        void OnEditTextChanged(object sender, EventArgs e)
        {
            if (_triggerCount > 0)
            {
                return;
            }

            // An empty field is left empty so the user can clear it and retype; it is reformatted
            // on focus loss. Its value (zero) is reported all the same, so the bound value does
            // not keep the last one typed.
            if (EditText.Text == string.Empty)
            {
                if (!_isValueChangedEventDisabled)
                {
                    ValueChanged.Raise(this);
                }

                return;
            }

            // Passing false keeps in-range typed text as typed, so the cursor and partial input
            // are not disturbed.
            SetValueWithValidation(Value, false);
        }

        void UpdateButtonsTransparency()
        {
            // Each button drops to a quarter of its original alpha when the value has reached its
            // bound or the control is disabled.
            DecrementButton.Alpha = Value <= MinValue || !Enabled ? _decrementOriginalAlpha / 4 : _decrementOriginalAlpha;
            IncrementButton.Alpha = Value >= MaxValue || !Enabled ? _incrementOriginalAlpha / 4 : _incrementOriginalAlpha;
        }

        /// <summary>
        /// Replaces every existing filter with a single DecimalInputFilter.
        /// </summary>
        void ApplyFilters()
        {
            EditText.SetFilters(_maxDigitsAfterDot != null ? new IInputFilter[]
            {
                new DecimalInputFilter(_maxDigitsAfterDot.Value)
            } : new IInputFilter[]
            {
                new DecimalInputFilter(2)
            });

            // Reformats the current value for the new digit count.
            UpdateEditTextValue(Value);
        }

        /// <summary>
        /// The null checks let detach run safely when the behaviors were never created or have
        /// already been disposed.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            if (_decrementTapAndHoldTriggerBehavior != null)
            {
                _decrementTapAndHoldTriggerBehavior.Triggered -= OnDecrementTriggered;
                _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnDecrementButtonUpTriggered;
                _decrementTapAndHoldTriggerBehavior.Dispose();
                _decrementTapAndHoldTriggerBehavior = null;
            }

            if (_incrementTapAndHoldTriggerBehavior != null)
            {
                _incrementTapAndHoldTriggerBehavior.Triggered -= OnIncrementTriggered;
                _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnIncrementButtonUpTriggered;
                _incrementTapAndHoldTriggerBehavior.Dispose();
                _incrementTapAndHoldTriggerBehavior = null;
            }

            EditText.TextChanged -= OnEditTextChanged;
            EditText.FocusChange -= OnEditTextFocusChanged;

            ErrorTextView.Click -= OnEditTextErrorTextClicked;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// These properties call FindViewById on every access and do not cache the views.
        /// </summary>
        TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.material_incrementable_numeric_control_text_input_layout);

        TextInputEditText EditText => FindViewById<TextInputEditText>(Resource.Id.material_incrementable_numeric_control_text_input_edit_text);

        ImageButton DecrementButton => FindViewById<ImageButton>(Resource.Id.material_incrementable_numeric_control_decrement_button);

        ImageButton IncrementButton => FindViewById<ImageButton>(Resource.Id.material_incrementable_numeric_control_increment_button);

        TextView ErrorTextView => FindViewById<TextView>(Resource.Id.material_incrementable_numeric_control_error_text_view);
    }
}
