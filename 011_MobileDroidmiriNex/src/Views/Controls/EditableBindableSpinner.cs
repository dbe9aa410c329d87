/*
 * Presents a decimal value that can be typed into the inflated AutoCompleteTextView or picked from
 * a ListPopupWindow of adapter items, opened by the end icon. The value lives in _decimalValue:
 * the Value setter formats it into the text, and typed text is parsed back into the same field.
 * The fixed digit count from SetMaxDigitsAfterDot controls the input filters and the displayed
 * format. Event handlers exist only between attach and detach.
 */
using System;
using System.Collections;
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
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.EditableBindableSpinner")]
	public sealed class EditableBindableSpinner : FrameLayout, View.IOnClickListener
	{
		private readonly ListPopupWindow _listPopupWindow;
		private decimal? _decimalValue;
		private bool   _isInaccurateDigits = false;
		private int    _maxDigitsAfterDot;
		/// <summary>
		/// Input is capped at 27 characters; the decimal filter starts at 2 fractional digits and
		/// is rebuilt by SetMaxDigitsAfterDot.
		/// </summary>
		private InputFilterLengthFilter _lengthInputFilter = new InputFilterLengthFilter(27);
		private IInputFilter _valueInputFilter = new DecimalInputFilter(2);
		public EditableBindableSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			LayoutInflater.From(Context).Inflate(Resource.Layout.view_editable_bindable_spinner, this, true);
			// The popup is modal and anchored to this view, and it shares the adapter below.
			_listPopupWindow = new ListPopupWindow(Context, attrs, Resource.Attribute.listPopupWindowStyle)
			{
				AnchorView    = this,
				Modal         = true,
				PromptPosition = Android.Widget.ListPopupWindow.PromptPositionAbove
			};

			Adapter = new BindableSpinnerAdapter(context)
			{
				Owner                = this,
				DropDownItemTemplateId = Resource.Layout.partial_spinner_item,
				ItemTemplateId       = Resource.Layout.partial_spinner_item
			};
			_listPopupWindow.SetAdapter(Adapter);
		}

		public BindableSpinnerAdapter Adapter { get; }

		public decimal? Value
		{
			get => _decimalValue;
			[UsedImplicitly]
			set
			{
				if (_decimalValue == value)
				{
					return;
				}

				_decimalValue = value;
				// While attached, writing the text triggers OnTextChanged, which parses it back.
				// Example: 1.239 with 2 digits shows "1.24", so the stored value becomes 1.24, and
				// ValueChanged can fire more than once.
				UpdateVisibleText();
				ValueChanged.Raise(this);
			}
		}

		public string Error
		{
			get => TextInputLayout?.Error ?? string.Empty;
			[UsedImplicitly] set
			{
				if (TextInputLayout != null)
					TextInputLayout.Error = value;
			}
		}

		public IEnumerable ItemsSource
		{
			get => Adapter.ItemsSource;
			[UsedImplicitly] set => Adapter.ItemsSource = value;
		}

		public void OnClick(View v)
		{
			_listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
			_listPopupWindow.Show();
			if (_listPopupWindow.ListView != null)
			{
				// The list only exists after Show, hence the order and the null check.
				_listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
			}

			UpdateSelectedValue(Value);
		}

		public void SetHint(string hint)
		{
			TextInputLayout.Hint = hint;
		}

		private void UpdateVisibleText()
		{
			if (AutoCompleteTextView == null)
			{
				return;
			}

			// Inaccurate mode uses the default decimal formatting instead of a fixed digit count.
			// A null Value is shown as 0.
			if (_isInaccurateDigits)
			{
				AutoCompleteTextView.Text = Value.GetValueOrDefault().ToString();
				return;
			}
			
			// Example: 5 with 3 digits shows "5.000".
			AutoCompleteTextView.Text = Value.GetValueOrDefault().ToString("F" + _maxDigitsAfterDot.ToString());
		}

		[UsedImplicitly]
		public event EventHandler ValueChanged;

		public void SetMaxDigitsAfterDot(int value)
		{
			_maxDigitsAfterDot = value;
			UpdateFiltersAndFormatting();
			
			if (Value != null)
			{
				UpdateVisibleText();
			}
		}

		private void UpdateFiltersAndFormatting()
		{
			// The old filters are disposed and replaced because the digit count is fixed when a
			// filter is built.
			_lengthInputFilter.Dispose();
			_lengthInputFilter = new InputFilterLengthFilter(27);
			_valueInputFilter.Dispose();
			_valueInputFilter = new DecimalInputFilter(_maxDigitsAfterDot);
			AutoCompleteTextView.SetFilters(new[]
			{
				_lengthInputFilter,
				_valueInputFilter
			});
			// Goes through the Value setter, so the text and ValueChanged update whenever
			// CutFractionalPart returns a different value.
			Value = Value?.CutFractionalPart(_maxDigitsAfterDot);
		}

		private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// decimal.Parse throws a FormatException if an item's text is not a number.
			Value = decimal.Parse(Adapter.GetItemText(e.Position));
			_listPopupWindow.Dismiss();
		}

		private void UpdateSelectedValue(decimal? value)
		{
			if (!value.HasValue)
			{
				return;
			}

			// Items are matched by integer part only. Example: 12.75 looks up "12" and -1.5 looks
			// up "-2". If there is no match (-1), the selection is left alone.
			var digitsBeforeDot = Math.Floor(value.Value).ToString();
			var variantIndex = Adapter.GetItemIndex(digitsBeforeDot);
			if (variantIndex != -1)
			{
				_listPopupWindow.SetSelection(variantIndex);
			}
		}

		protected override void
			OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			AutoCompleteTextView.TextChanged += OnTextChanged;
			TextInputLayout.SetEndIconOnClickListener(this);
			_listPopupWindow.ItemClick += OnPopupWindowItemClick;
		}

		public void SetInaccurateDigits()
		{
			_isInaccurateDigits = true;
		}

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			// Empty or invalid text becomes 0. Writing the field directly skips reformatting, and
			// ValueChanged is raised even when the value is unchanged.
			_decimalValue = decimal.TryParse(e.Text.ToString(), out var parsedValue) ? parsedValue : decimal.Zero;
			ValueChanged?.Invoke(this, e);
		}

		protected override void OnDetachedFromWindow()
		{
			AutoCompleteTextView.TextChanged -= OnTextChanged;
			_listPopupWindow.ItemClick -= OnPopupWindowItemClick;
			TextInputLayout.SetEndIconOnClickListener(null);
			_listPopupWindow.Dismiss();
			base.OnDetachedFromWindow();
		}

		/// <summary>
		/// Both views are looked up again on every access.
		/// </summary>
		private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.TextInputLayout);

		private AutoCompleteTextView AutoCompleteTextView =>
			FindViewById<AutoCompleteTextView>(Resource.Id.MaterialSpinner);
	}
}
