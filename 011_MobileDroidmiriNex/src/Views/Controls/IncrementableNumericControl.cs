/*
 * Wraps a decimal text field between a decrement button and an increment button, with optional
 * clamping to MinValue and MaxValue. Value is not stored in a field: it is parsed from the field's
 * text each time, and every write goes through SetValueWithValidation, which clamps, rewrites the
 * text, dims a button at its limit and raises ValueChanged. Button input comes from two
 * TapAndHoldTriggerBehavior objects created in OnAttachedToWindow and disposed in
 * OnDetachedFromWindow. A hold fires Triggered repeatedly and steps by CurrentStep. Releasing the
 * button resets the hold state, and a release that is not a long tap adds or subtracts StepSize
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.Symbols;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.ViewModels.Extensions;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.IncrementableNumericControl")]
    public partial class IncrementableNumericControl : FrameLayout
    {
        /// <summary>
        /// Namespace used to read android:maxLength straight from the raw attribute set in
        /// GetMaxLength.
        /// </summary>
        private const string XmlNamespaceAndroid = "http://schemas.android.com/apk/res/android";

        /// <summary>
        /// Passed to both tap-and-hold behaviors when they are attached.
        /// </summary>
        private readonly TimeSpan _delayBetweenTriggers = 200.Milliseconds();
        private readonly TimeSpan _idleTime = 1.Seconds();

        /// <summary>
        /// Alpha each button has right after inflation; UpdateButtonsTransparency dims from these,
        /// so a limit that is reached and later left restores the exact original.
        /// </summary>
        private readonly float _decrementOriginalAlpha;
        private readonly float _incrementOriginalAlpha;

        /// <summary>
        /// Read once in the constructor; null means no length filter is added.
        /// </summary>
        private readonly int? _maxLength;
        private Color _activeHintColor;

        private TapAndHoldTriggerBehavior _decrementTapAndHoldTriggerBehavior;
        private Color _defaultHintColor;

        private TapAndHoldTriggerBehavior _incrementTapAndHoldTriggerBehavior;
        /// <summary>
        /// Set when a hold step throws OverflowException; OnTriggered then ignores triggers until
        /// the button is released.
        /// </summary>
        private bool _isCurrentStepOverflow;
        private bool _isValueOverflow;
        private int? _maxDigitsAfterDot;
        /// <summary>
        /// Full decimal range by default, so no clamping happens until a bound is set.
        /// </summary>
        private decimal _maxValue = decimal.MaxValue;
        private decimal _minValue = decimal.MinValue;
        private int _sign;
        private Color _textColor;
        /// <summary>
        /// Counts hold triggers since the last release; while above zero, OnEditTextChanged skips
        /// validation of the text the hold writes.
        /// </summary>
        private int _triggerCount;

        private ILtrControlsGravityService _ltrControlsGravityService;

        public decimal StepSize { get; set; } = decimal.One;

        public IncrementableNumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflates into this control with attach set to true, so the FindViewById-based
            // properties below resolve from here on.
            LayoutInflater.From(context)
                .NotNull()
                .Inflate(Resource.Layout.IncrementNumericControl, this, true);
            
            EditText.InputType = GetInputType(context, attrs);
            EditText.TextDirection = TextDirection.Ltr;
            EditText.TextHorizontalGravity = GravityService.GravityStart;
            // Captured before anything can dim the buttons.
            _decrementOriginalAlpha = DecrementButton.Alpha;
            _incrementOriginalAlpha = IncrementButton.Alpha;
            // Must be read before ApplyFilters, which adds the length filter only when this is
            // set.
            _maxLength = GetMaxLength(attrs);
            
            ApplyFilters();
        }

        /// <summary>
        /// Resolved on first use and cached.
        /// </summary>
        private ILtrControlsGravityService GravityService => _ltrControlsGravityService
            ??= RootResolver.Instance.Resolve<ILtrControlsGravityService>();
        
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

        public decimal? DefaultValue { get; [UsedImplicitly] set; }

        public decimal Value
        {
            // An empty or unparsable text reads as zero.
            get => EditText.Text.ParseDecimalOrDefault(decimal.Zero);
            set => SetValueWithValidation(value, true);
        }
        
        public override bool Enabled
        {
            get => EditText.Enabled;
            set
            {
                EditText.Enabled = value;
                DecrementButton.Enabled = value;
                IncrementButton.Enabled = value;
            }
        }

        public string Hint
        {
            get => EditText.Hint;
            set
            {
                // The floating hint is turned on only for a non-empty string.
                EditText.HintEnabled = !value.IsNullOrEmpty();
                EditText.Hint = value;
            }
        }

        public Color TextColor
        {
            get => _textColor;
            set
            {
                // Skips the text and both button tints when the color has not changed.
                if (value == _textColor)
                {
                    return;
                }

                _textColor = value;
                EditText.EditText.SetTextColor(value);
                // The buttons are tinted with the text color so both match.
                IncrementButton.SetColorFilter(value);
                DecrementButton.SetColorFilter(value);
            }
        }

        public Color ActiveHintColor
        {
            get => _activeHintColor;
            set
            {
                if (_activeHintColor == value)
                {
                    return;
                }

                _activeHintColor = value;
                EditText.HintTextColor = ColorStateList.ValueOf(_activeHintColor);
            }
        }

        public Color DefaultHintColor
        {
            get => _defaultHintColor;
            set
            {
                if (_defaultHintColor == value)
                {
                    return;
                }

                _defaultHintColor = value;
                EditText.DefaultHintTextColor = ColorStateList.ValueOf(_defaultHintColor);
                // The underline tint follows the default hint color, not the text color.
                EditText.EditText.BackgroundTintList = ColorStateList.ValueOf(_defaultHintColor);
            }
        }
        
        [UsedImplicitly]
        public string Error
        {
            get => EditText.Error;
            set
            {
                // Null, empty or whitespace clears the message and turns the error state off; any
                // other text only sets the message.
                if (string.IsNullOrWhiteSpace(value))
                {
                    EditText.Error = null;
                    EditText.ErrorEnabled = false;
                    return;
                }

                EditText.Error = value;
            }
        }

        public int? MaxDigitsAfterDot
        {
            // Reads the limit back from the DecimalInputFilter installed on the inner EditText, so
            // it is null until a value has been set and ApplyFilters has run.
            get => EditText.EditText.GetFilters().NotNull().OfType<DecimalInputFilter>().SingleOrDefault()?.MaxDigitsAfterDot;
            [UsedImplicitly]
            set
            {
                // A null assignment is ignored, leaving the current filter in place.
                if (!value.HasValue)
                {
                    return;
                }
                
                _maxDigitsAfterDot = value;
                ApplyFilters();
            }
        }

        private DecoratedEditText EditText => FindViewById<DecoratedEditText>(Resource.Id.DecoratedNumericEditText);
        private ImageButton DecrementButton => FindViewById<ImageButton>(Resource.Id.DecrementImageButton);
        private ImageButton IncrementButton => FindViewById<ImageButton>(Resource.Id.IncrementImageButton);

        private decimal CurrentStep { get; set; }

        /// <summary>
        /// Clamping applies only when MinValue is strictly below MaxValue; equal or inverted bounds
        /// accept any value.
        /// </summary>
        private bool IsMaxMinValid()
        {
            return _minValue < _maxValue;
        }

        /// <summary>
        /// Out-of-range values are always written as the nearest bound, whatever updateEditText
        /// says; an in-range value is written only when updateEditText is true. Example: bounds 0
        /// to 10, value 12 writes the text for 10; value 7 with updateEditText false leaves the
        /// text as typed.
        /// </summary>
        private void SetValueWithValidation(decimal value, bool updateEditText)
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
            ValueChanged.Raise(this);
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        /// <summary>
        /// When no digit limit is set, -1 is passed to DigitsInfo.
        /// </summary>
        private string ValueToString(decimal value) => new DigitsInfo(MaxDigitsAfterDot ?? -1).FormatPrice(value);

        private void UpdateEditTextValue(decimal value)
        {
            var valueString = ValueToString(value);

            // Writes only when the formatted text differs, so an unchanged value leaves the text
            // and caret alone.
            if (valueString == EditText.Text)
            {
                return;
            }

            EditText.Text = valueString;
        }

        private void OnEditTextErrorTextClicked()
        {
            // Tapping the error text restores DefaultValue through the validating Value setter,
            // and only while an error is shown.
            if (EditText.ErrorEnabled && DefaultValue != null)
            {
                Value = DefaultValue.Value;
            }
        }

        private static InputTypes GetInputType(Context context, IAttributeSet attrs)
        {
            using var disposableTypedArray = context.ObtainUnsortedStyledAttributes(attrs, new[] {Android.Resource.Attribute.InputType});
            // The layout's android:inputType wins; without it the field takes decimal numbers.
            return disposableTypedArray.Array.GetEnum(0, InputTypes.NumberFlagDecimal | InputTypes.ClassNumber);
        }

        private static int? GetMaxLength(IAttributeSet attrs)
        {
            var maxLength = attrs.GetAttributeIntValue(XmlNamespaceAndroid, "maxLength", 0);

            // A missing attribute reads as 0; 0 or a negative length means no limit.
            if (maxLength <= 0)
            {
                return null;
            }

            return maxLength;
        }

        private void OnIncrementTriggered()
        {
            _sign = 1;
            OnTriggered();
        }

        private void OnDecrementTriggered()
        {
            _sign = -1;
            OnTriggered();
        }

        /// <summary>
        /// Example: Value 5, StepSize 0.5, first hold trigger: CurrentStep is 0, becomes 0.5, and
        /// Value becomes 5.5; each later trigger adds another 0.5 until release.
        /// </summary>
        private void OnTriggered()
        {
            if (_isValueOverflow)
            {
                return;
            }

            _triggerCount += 1;

            UpdateCurrentStepIfNeeded();

            try
            {
                // Reading Value parses the text, and the sum goes through the clamping setter;
                // decimal arithmetic past its range throws OverflowException.
                Value += _sign * CurrentStep;
            }
            catch (OverflowException)
            {
                _isValueOverflow = true;
            }
        }

        private void TryIncrement()
        {
            try
            {
                // A single-tap step that would overflow decimal is dropped and leaves Value
                // unchanged.
                Value += StepSize;
            }
            catch (OverflowException)
            {
            }
        }

        private void TryDecrement()
        {
            try
            {
                Value -= StepSize;
            }
            catch (OverflowException)
            {
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // New behaviors are created on every attach; the detach handler disposes and nulls
            // them, so a re-attached control holds no stale pair.
            _decrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(DecrementButton, _delayBetweenTriggers);
            _incrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(IncrementButton, _delayBetweenTriggers);

            _decrementTapAndHoldTriggerBehavior.Triggered += OnDecrementTriggered;
            _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnDecrementButtonUpTriggered;

            _incrementTapAndHoldTriggerBehavior.Triggered += OnIncrementTriggered;
            _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnIncrementButtonUpTriggered;

            EditText.TextChanged += OnEditTextChanged;
            EditText.OnErrorTextClicked += OnEditTextErrorTextClicked;
            // Button heights are recalculated after each layout pass.
            LayoutChange += RefreshIncrementAndDecrementButtonsHeight;
        }

        private void RefreshIncrementAndDecrementButtonsHeight(object sender, LayoutChangeEventArgs e)
        {
            // Without a hint, the buttons keep the height the layout gives them.
            if (Hint == null)
            {
                return;
            }
            
            // The hint area height plus the inner field's height, then adjusted by the top and
            // bottom padding, so the buttons line up with the area below the floating hint.
            var height = EditText.HintAreaHeight + EditText.EditText.Height + EditText.EditText.PaddingTop - EditText.EditText.PaddingBottom;
            
            AdjustViewHeight(IncrementButton, height);
            AdjustViewHeight(DecrementButton, height);
        }

        private static void AdjustViewHeight(View button, int height)
        {
            var layoutParams = button.LayoutParameters;
            
            if (layoutParams is null)
            {
                return;
            }
            
            layoutParams.Height = height;
            // The parameters are assigned back so the view picks up the new height.
            button.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// A hold that starts before any release steps by StepSize.
        /// </summary>
        private void UpdateCurrentStepIfNeeded()
        {
            if (CurrentStep == 0)
            {
                CurrentStep = StepSize;
            }
        }

        /// <summary>
        /// Restores the hold state so the next press starts a fresh count with StepSize and clears
        /// any overflow stop.
        /// </summary>
        private void ResetAfterButtonUpTriggered()
        {
            _triggerCount = 0;
            CurrentStep = StepSize;
            _isValueOverflow = false;
            _isCurrentStepOverflow = false;
        }

        private void OnIncrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            // A long tap was already handled by the repeated triggers, so only a short tap adds a
            // step here.
            if (!isLongTap)
            {
                TryIncrement();
            }
        }

        private void OnDecrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            if (!isLongTap)
            {
                TryDecrement();
            }
        }

        private void OnEditTextChanged(object sender, EventArgs eventArgs)
        {
            // Skips validation while a hold is stepping and when the field is empty, so clearing
            // the field to type a new number is not turned into a clamped value.
            if (_triggerCount > 0 || EditText.Text == "")
            {
                return;
            }

            // Passes false so text typed within range is not rewritten as the user types;
            // out-of-range text is still replaced by the bound.
            SetValueWithValidation(Value, false);
        }

        private void UpdateButtonsTransparency()
        {
            // A button is dimmed to a quarter of its original alpha at its limit, for example 1.0
            // becomes 0.25.
            DecrementButton.Alpha = Value <= MinValue
                ? _decrementOriginalAlpha / 4
                : _decrementOriginalAlpha;

            IncrementButton.Alpha = Value >= MaxValue
                ? _incrementOriginalAlpha / 4
                : _incrementOriginalAlpha;
        }

        /// <summary>
        /// Rebuilds the whole filter list from the current settings, then formats the current text
        /// again so it matches the new digit limit.
        /// </summary>
        private void ApplyFilters()
        {
            var filters = new List<IInputFilter>();
            
            if (_maxDigitsAfterDot != null)
            {
                filters.Add(new DecimalInputFilter(_maxDigitsAfterDot.Value));
            }

            if (_maxLength != null)
            {
                filters.Add(new InputFilterLengthFilter(_maxLength.Value));
            }

            EditText.SetFilters(filters.ToArray());
            UpdateEditTextValue(Value);
        }

        protected override void OnDetachedFromWindow()
        {
            // Handlers are removed before Dispose, and the field is nulled so a second detach does
            // nothing to the behavior.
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
            EditText.OnErrorTextClicked -= OnEditTextErrorTextClicked;
            LayoutChange -= RefreshIncrementAndDecrementButtonsHeight;
            
            base.OnDetachedFromWindow();
        }
    }
}
