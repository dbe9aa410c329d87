/*
 * Numeric entry field that holds a nullable decimal and shows it with two decimal places. Every
 * text change updates the stored value without reformatting the text. ValueChanged is raised only
 * when the field loses focus or an editor action fires, and losing focus also reformats the text.
 * Event handlers and input filters are attached on window attach and removed on detach; fresh
 * filters are created on each attach because detach disposes the old ones.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.LazyNumericControl")]
	public sealed class LazyNumericControl : FrameLayout
	{
		private const int MaxTotalDigitsConstraint = 27;

		private readonly TextInputEditText _textInputEditText;

		private decimal? _decimalValue;

		private InputFilterLengthFilter _lengthInputFilter = new InputFilterLengthFilter(27);

		private IInputFilter _valueInputFilter = new DecimalInputFilter(2);

		public decimal? Value
		{
			get
			{
				return _decimalValue;
			}
			[UsedImplicitly]
			set
			{
				decimal? decimalValue = _decimalValue;
				decimal? num = value;
				// Comparing both the value and HasValue keeps null and 0 distinct, so changing
				// null to 0 still refreshes the text, while setting the current value again does
				// nothing.
				if (!(decimalValue.GetValueOrDefault() == num.GetValueOrDefault() && decimalValue.HasValue == num.HasValue))
				{
					_decimalValue = value;
					UpdateVisibleText();
				}
			}
		}

		[UsedImplicitly]
		public event EventHandler? ValueChanged;

		public LazyNumericControl(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			LayoutInflater.From(context).Inflate(2131427834, this, true);
			_textInputEditText = FindViewById<TextInputEditText>(2131232640);
			((View)_textInputEditText).LayoutDirection = LayoutDirection.Ltr;
			UpdateFilters();
		}

		public void SetTextHorizontalGravity(GravityFlags value)
		{
			switch (value)
			{
			// Only these single horizontal flags are accepted, each combined with vertical
			// centering; any other value, including combinations, throws NotSupportedException.
			case GravityFlags.Start:
			case GravityFlags.End:
			case GravityFlags.Right:
			case GravityFlags.Left:
			case GravityFlags.CenterHorizontal:
				_textInputEditText.Gravity = GravityFlags.CenterVertical | value;
				return;
			}
			throw new NotSupportedException();
		}

		private void OnTextInputEditTextFocusChanged(object sender, View.FocusChangeEventArgs focusChangeEventArgs)
		{
			if (focusChangeEventArgs.HasFocus)
			{
				// Gaining focus with a zero or null value empties the field, so the formatted zero
				// does not have to be deleted before typing.
				if (Value.GetValueOrDefault() == 0m && ((TextView)_textInputEditText).Text != string.Empty)
				{
					((TextView)_textInputEditText).Text = string.Empty;
				}
			}
			else
			{
				// Losing focus raises ValueChanged before the text is reformatted; OnTextChanged
				// has already stored the typed value. For example, typing 5 stores 5, the blur
				// shows 5 with two decimals, and the reparse stores 5 again.
				this.ValueChanged.Raise(this);
				UpdateVisibleText();
			}
		}

		private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			// ValueChanged is raised for every editor action. Done also hides the keyboard, and
			// Next moves focus to the next focusable view, if there is one.
			this.ValueChanged.Raise(this);
			if (e.ActionId == ImeAction.Done)
			{
				this.HideKeyboard();
			}
			else if (e.ActionId == ImeAction.Next)
			{
				((View)_textInputEditText).FocusSearch(FocusSearchDirection.Forward)?.RequestFocus();
			}
		}

		private void UpdateVisibleText()
		{
			((TextView)_textInputEditText).Text = Value.GetValueOrDefault().ToString("F" + 2);
		}

		private void UpdateFilters()
		{
			((Java.Lang.Object)_lengthInputFilter).Dispose();
			_lengthInputFilter = new InputFilterLengthFilter(MaxTotalDigitsConstraint);
			((IDisposable)_valueInputFilter)?.Dispose();
			_valueInputFilter = new DecimalInputFilter(2);
			((TextView)_textInputEditText).SetFilters(new IInputFilter[2] { _lengthInputFilter, _valueInputFilter });
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			((TextView)_textInputEditText).TextChanged += OnTextChanged;
			((View)_textInputEditText).FocusChange += OnTextInputEditTextFocusChanged;
			((TextView)_textInputEditText).EditorAction += OnEditorAction;
			UpdateFilters();
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// Text that does not parse, including an empty field, is stored as 0 rather than null.
			_decimalValue = (decimal.TryParse(((TextView)_textInputEditText).Text, out var result) ? new decimal?(result) : new decimal?(0m));
		}

		protected override void OnDetachedFromWindow()
		{
			((TextView)_textInputEditText).TextChanged -= OnTextChanged;
			((View)_textInputEditText).FocusChange -= OnTextInputEditTextFocusChanged;
			((TextView)_textInputEditText).EditorAction -= OnEditorAction;
			((TextView)_textInputEditText).SetFilters(Array.Empty<IInputFilter>());
			((Java.Lang.Object)_lengthInputFilter).Dispose();
			((IDisposable)_valueInputFilter)?.Dispose();
			base.OnDetachedFromWindow();
		}
	}
}
