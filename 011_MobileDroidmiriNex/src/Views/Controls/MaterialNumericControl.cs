/*
 * A decimal entry field that keeps its value in _decimalValue, separate from the text it shows.
 * Setting Value formats the text with a fixed number of fraction digits and raises ValueChanged,
 * and typing parses the text back, storing zero when it does not parse. A 27-character length
 * filter and a DecimalInputFilter are installed in the constructor, rebuilt on attach, and cleared
 * and disposed on detach. Focus gain clears a zero field so the user can type fresh, and focus
 * loss reformats the value.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Common.Domain.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader." + nameof(MaterialNumericControl))]
    public sealed class MaterialNumericControl : FrameLayout, IEnableControl
    {
        readonly TextInputEditText _textInputEditText;
        readonly TextInputLayout _textInputLayout;
        decimal? _decimalValue;
        /// <summary>
        /// Limits the text to 27 characters.
        /// </summary>
        InputFilterLengthFilter _lengthInputFilter = new InputFilterLengthFilter(27);
        int _maxDigitsAfterDot = 2;
        IInputFilter _valueInputFilter = new DecimalInputFilter(2);

        public MaterialNumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.view_material_numeric_control, this, true);
            _textInputLayout = FindViewById<TextInputLayout>(Resource.Id.text_input_layout);
            _textInputEditText = FindViewById<TextInputEditText>(Resource.Id.text_input_edit_text);
            // No signed flag, so the keyboard offers no minus sign.
            _textInputEditText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
            // Keeps numbers left-to-right in right-to-left layouts.
            _textInputEditText.TextDirection = Android.Views.TextDirection.Ltr;

            UpdateFiltersAndFormatting();
        }

        public decimal? Value
        {
            get => _decimalValue;
            [UsedImplicitly]
            set
            {
                // Equal values, including null and null, skip the text rewrite and the event.
                if (_decimalValue == value)
                {
                    return;
                }

                _decimalValue = value;
                // While the control is attached, writing the text also runs OnTextChanged, which
                // parses the formatted text back into _decimalValue.
                UpdateVisibleText();
                ValueChanged.Raise(this);
            }
        }

        public string Error
        {
            get => _textInputLayout.NotNull().Error;
            [UsedImplicitly]
            set => _textInputLayout.Error = value;
        }

        public bool ErrorEnabled
        {
            get => _textInputLayout.ErrorEnabled;
            [UsedImplicitly]
            set => _textInputLayout.ErrorEnabled = value;
        }

        public int MaxDigitsAfterDot
        {
            get => _maxDigitsAfterDot;
            [UsedImplicitly]
            set
            {
                // Accepts 0 to 27 inclusive; any other value throws ArgumentException.
                if (value < 0 || value > 27)
                {
                    throw new ArgumentException("Value of Max digits after dot property must be greater or equal to zero and less then 27");
                }

                _maxDigitsAfterDot = value;
                UpdateFiltersAndFormatting();

                // A null value leaves the text as it is.
                if (Value != null)
                {
                    UpdateVisibleText();
                }
            }
        }

        public string Hint
        {
            get => _textInputLayout.NotNull().Hint;
            [UsedImplicitly]
            set
            {
                _textInputLayout.HintEnabled = true;
                _textInputLayout.Hint = value;
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                _textInputLayout.Enabled = value;
            }
        }

        public void AlignToEnd()
        {
            _textInputEditText.Gravity = GravityFlags.End | GravityFlags.CenterVertical;
        }

        void OnDecoratedEditTextFocusChanged(object sender, FocusChangeEventArgs focusChangeEventArgs)
        {
            if (focusChangeEventArgs.HasFocus)
            {
                // A null or zero value clears the text on focus gain, so typing does not start
                // after a leading zero.
                if ((Value ?? 0) == decimal.Zero && _textInputEditText.Text != string.Empty)
                {
                    _textInputEditText.Text = string.Empty;
                }
            }
            else
            {
                UpdateVisibleText();
            }
        }

        void UpdateVisibleText()
        {
            // Example with 2 digits: 3.5 shows as "3.50" and null shows as "0.00". The "F" format
            // uses the current culture.
            _textInputEditText.Text = (Value ?? 0).ToString($@"F{_maxDigitsAfterDot}");
        }

        void UpdateFiltersAndFormatting()
        {
            // The old filters are disposed before replacements are created.
            _lengthInputFilter.Dispose();
            _lengthInputFilter = new InputFilterLengthFilter(27);

            _valueInputFilter.Dispose();
            _valueInputFilter = new DecimalInputFilter(_maxDigitsAfterDot);

            _textInputEditText.SetFilters(new IInputFilter[]
            {
                _lengthInputFilter,
                _valueInputFilter
            });

            // Reapplies the value through CutFractionalPart with the new digit count. If the
            // result differs, the setter rewrites the text and raises ValueChanged.
            Value = Value?.CutFractionalPart(MaxDigitsAfterDot);
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Only the filters removed on detach come back; the value is left as it is.
            _lengthInputFilter.Dispose();
            _lengthInputFilter = new InputFilterLengthFilter(27);
            _valueInputFilter.Dispose();
            _valueInputFilter = new DecimalInputFilter(_maxDigitsAfterDot);
            _textInputEditText.SetFilters(new IInputFilter[] { _lengthInputFilter, _valueInputFilter });
            _textInputEditText.TextChanged += OnTextChanged;
            _textInputEditText.FocusChange += OnDecoratedEditTextFocusChanged;
        }

        void OnTextChanged(object sender, EventArgs e)
        {
            // Empty or unparseable text is stored as zero, and ValueChanged is raised on every
            // text change.
            _decimalValue = decimal.TryParse(_textInputEditText.Text, out var parsedValue) ? parsedValue : 0;
            ValueChanged.Raise(this);
        }

        protected override void OnDetachedFromWindow()
        {
            _textInputEditText.TextChanged -= OnTextChanged;
            _textInputEditText.FocusChange -= OnDecoratedEditTextFocusChanged;
            // Filters are removed from the edit text before they are disposed.
            _textInputEditText.SetFilters(Array.Empty<IInputFilter>());
            _lengthInputFilter.Dispose();
            _valueInputFilter.Dispose();
            base.OnDetachedFromWindow();
        }
    }
}
