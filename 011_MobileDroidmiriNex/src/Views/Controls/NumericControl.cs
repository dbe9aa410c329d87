/*
 * A decimal text field whose value is kept in a nullable field, not read back from the text.
 * Setting Value formats it with exactly MaxDigitsAfterDot decimals, or with default decimal
 * formatting after SetInaccurateDigits, and raises ValueChanged. Typing parses the text straight
 * into that field, with unparsable text stored as zero. Input is limited by a 27-character length
 * filter and a DecimalInputFilter; both are rebuilt and the old ones disposed whenever the digit
 * limit changes or the control is attached, and they are removed and disposed on detach.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure.Localization;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.NumericControl")]
    public sealed class NumericControl: FrameLayout, IEnableControl
    {
        public enum HorizontalTextAlignment
        {
            Start,
            End
        }
        
        private readonly DecoratedEditText _decoratedEditText;
        
        /// <summary>
        /// Limits both the input filter and the "F" format used for display.
        /// </summary>
        private int _maxDigitsAfterDot = 2;
        private bool _isInaccurateDigits;
        
        private IInputFilter _valueInputFilter = new DecimalInputFilter(2);
        /// <summary>
        /// Both filters are replaced in the constructor through UpdateFiltersAndFormatting, so
        /// these initial instances are disposed there.
        /// </summary>
        private InputFilterLengthFilter _lengthInputFilter = new InputFilterLengthFilter(27);
        
        private decimal? _decimalValue;
        
        private ILtrControlsGravityService _ltrControlsGravityService;

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        private ILtrControlsGravityService GravityService => _ltrControlsGravityService
            ??= RootResolver.Instance.Resolve<ILtrControlsGravityService>();

        public NumericControl(Context context, IAttributeSet attrs): base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.NumericControl, this, true);

            _decoratedEditText = FindViewById<DecoratedEditText>(Resource.Id.DecoratedNumericEditText);
            
            _decoratedEditText.EditText.InputType = InputTypes.NumberFlagDecimal | InputTypes.ClassNumber;
            _decoratedEditText.TextDirection = TextDirection.Ltr;
            // This setter resolves GravityService, so the service must be registered before the
            // control is inflated.
            HorizontalTextGravity = HorizontalTextAlignment.End;

            UpdateFiltersAndFormatting();
        }

        [UsedImplicitly]
        public HorizontalTextAlignment HorizontalTextGravity
        {
            set
            {
                _decoratedEditText.TextHorizontalGravity = value == HorizontalTextAlignment.Start
                    ? GravityService.GravityStart
                    : GravityService.GravityEnd;
            }
        }

        [UsedImplicitly]
        public decimal? Value
        {
            get => _decimalValue;
            set
            {
                // Assigning the same value does nothing, so no text rewrite and no ValueChanged.
                if (_decimalValue == value)
                {
                    return;
                }

                _decimalValue = value;
                UpdateVisibleText();
                ValueChanged.Raise(this);
            }
        }

        [UsedImplicitly]
        public string Error
        {
            get => _decoratedEditText.Error;
            set => _decoratedEditText.Error = value;
        }

        [UsedImplicitly]
        public bool ErrorEnabled
        {
            get => _decoratedEditText.ErrorEnabled;
            set => _decoratedEditText.ErrorEnabled = value;
        }

        [UsedImplicitly]
        public int MaxDigitsAfterDot
        {
            get => _maxDigitsAfterDot;
            set
            {
                // Accepts 0 through 27 inclusive.
                if (value < 0 || value > 27)
                {
                    throw new ArgumentException("Value of Max digits after dot property must be greater or equal to zero and less then 27");
                }
                
                _maxDigitsAfterDot = value;
                
                UpdateFiltersAndFormatting();
                
                // UpdateFiltersAndFormatting redraws the text only when truncation changes Value;
                // this call also reformats an unchanged value, so 1.5 shown as "1.50" becomes
                // "1.500" when the limit goes from 2 to 3.
                if (Value != null)
                    UpdateVisibleText();
            }
        }

        public string Hint
        {
            get => _decoratedEditText.Hint;
            [UsedImplicitly]
            set
            {
                _decoratedEditText.HintEnabled = true;
                _decoratedEditText.Hint = value;
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                _decoratedEditText.Enabled = value;
            }
        }

        public void RemoveEditTextUnderline()
        {
            _decoratedEditText.RemoveEditTextUnderline();
        }

        private void OnDecoratedEditTextFocusChanged(bool focused)
        {
            if (focused)
            {
                // On focus, a null or zero value shows an empty field so typing does not start
                // after a leading "0.00".
                if (Value.GetValueOrDefault() == 0 && _decoratedEditText.Text != string.Empty)
                {
                    _decoratedEditText.Text = string.Empty;
                }
            }
            else
            {
                // On focus loss, the typed text is replaced by the formatted value.
                UpdateVisibleText();
            }
        }

        private void UpdateVisibleText()
        {
            if (_isInaccurateDigits)
            {
                _decoratedEditText.Text = Value.GetValueOrDefault().ToString();
                return;
            }
            
            // Example: 3.5 with a limit of 2 gives "3.50"; a null value shows as "0.00".
            var value = Value.GetValueOrDefault().ToString($"F{_maxDigitsAfterDot}");
            _decoratedEditText.Text = value;
        }

        private void UpdateFiltersAndFormatting()
        {
            _lengthInputFilter?.Dispose();
            _lengthInputFilter = new InputFilterLengthFilter(27);
            
            _valueInputFilter?.Dispose();
            _valueInputFilter = new DecimalInputFilter(_maxDigitsAfterDot);

            _decoratedEditText.SetFilters(new[]
            {
                _lengthInputFilter,
                _valueInputFilter
            });

            // Passes the value through CutFractionalPart with the current limit; a changed result
            // goes through the Value setter, which redraws the text and raises ValueChanged.
            Value = Value?.CutFractionalPart(MaxDigitsAfterDot);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // The new filters are installed before the old ones are disposed, so the field never
            // holds a disposed filter.
            var oldLengthInputFilter = _lengthInputFilter;
            var oldValueInputFilter = _valueInputFilter;
            _lengthInputFilter = new InputFilterLengthFilter(27);
            _valueInputFilter = new DecimalInputFilter(_maxDigitsAfterDot);
            _decoratedEditText.SetFilters(new[]
            {
                _lengthInputFilter,
                _valueInputFilter
            });
            oldLengthInputFilter?.Dispose();
            oldValueInputFilter?.Dispose();

            _decoratedEditText.TextChanged += OnTextChanged;
            _decoratedEditText.FocusChanged += OnDecoratedEditTextFocusChanged;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            var isValid = decimal.TryParse(_decoratedEditText.Text, out var newValue);
            
            // Written to the field directly rather than through Value, so the text being typed is
            // not reformatted; ValueChanged is raised on every text change, even when the number
            // stays the same.
            _decimalValue = isValid ? newValue : 0;

            ValueChanged.Raise(this);
        }

        protected override void OnDetachedFromWindow()
        {
            _decoratedEditText.TextChanged -= OnTextChanged;
            _decoratedEditText.FocusChanged -= OnDecoratedEditTextFocusChanged;

            // Filters are taken off the field before they are disposed.
            _decoratedEditText.SetFilters(Array.Empty<IInputFilter>());

            _lengthInputFilter?.Dispose();
            _valueInputFilter?.Dispose();
            
            base.OnDetachedFromWindow();
        }

        public void SetInaccurateDigits()
        {
            // Nothing in the control clears this flag once it is set.
            _isInaccurateDigits = true;
        }
    }
}
