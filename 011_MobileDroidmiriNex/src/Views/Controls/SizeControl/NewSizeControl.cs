/*
 * A bindable Android view for entering a decimal quantity, either by typing into a text field or
 * by picking one of a set of predefined values from a drop-down popup. OnLayoutReady sets up the
 * input filters, and event handlers are attached and detached with the window. Prebind pushes the
 * view model's initial values in, and CreateBindings keeps them in sync. Choosing a popup item
 * writes its text into the field. A list that arrives while the popup is open is held back until
 * the popup closes. Caption, units and underline colours are recomputed whenever error, focus or
 * edit permission changes.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Core.Binding.BindingContext;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
	[Register("mirinex.NewSizeControl")]
	public class NewSizeControl : BindableView<NewSizeControl, ISizeViewModel>
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SizeEditableBindableSpinner");
		/// <summary>
		/// Passed to InputFilterLengthFilter, so this counts characters, decimal separator
		/// included, not only digits.
		/// </summary>
		private const int MaxTotalDigitsConstraint = 14;
		private readonly BindableSpinnerAdapter _adapter;
		private readonly ListPopupWindow _listPopupWindow;

		private Color _activeHintColor;
		/// <summary>
		/// Holds a list that arrived while the popup was showing; null means nothing is waiting to
		/// be applied.
		/// </summary>
		private IEnumerable _actualItemSource;
		private bool _allowEdit = true;
		private bool _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
		private Color _defaultHintColor;
		/// <summary>
		/// Set on detach and cleared on attach, so TryShowPopup can refuse to open the popup for a
		/// detached view.
		/// </summary>
		private bool _detached;
		private ILtrControlsGravityService _ltrControlsGravityService;
		private Color _textColor;

		public NewSizeControl(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
			// Collapsed and drop-down rows share one layout.
			_adapter = new BindableSpinnerAdapter(context)
			{
				Owner = this,
				DropDownItemTemplateId = Resource.Layout.bindable_spinner_item,
				ItemTemplateId = Resource.Layout.bindable_spinner_item
			};

			// Anchoring to this control places the popup relative to it.
			_listPopupWindow = new ListPopupWindow(context, attributeSet)
			{
				AnchorView = this,
				Modal = true,
				PromptPosition = ListPopupWindow.PromptPositionAbove
			};

			_listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.BackgroundWhite));
			_listPopupWindow.SetAdapter(_adapter);
		}

		public override InflatePriority InflatePriority => InflatePriority.Normal;
		protected override int LayoutId => Resource.Layout.new_size_control;

		[UsedImplicitly]
		public string Error
		{
			get => EditText.Error;
			// UpdateHintAndBottomLineColor reads Error back, so setting it recolours the labels
			// and underline at once.
			set
			{
				EditText.Error = value;
				UpdateHintAndBottomLineColor();
			}
		}


		[UsedImplicitly]
		public bool ErrorEnabled
		{
			get => EditText.ErrorEnabled;
			set
			{
				EditText.ErrorEnabled = value;
				UpdateHintAndBottomLineColor();
			}
		}

		[UsedImplicitly]
		public bool AllowEdit
		{
			get => _allowEdit;
			// Besides disabling the text field, a false value makes TryShowPopup return without
			// opening the list.
			set
			{
				_allowEdit = value;
				EditText.Enabled = _allowEdit;
				UpdateHintAndBottomLineColor();
			}
		}

		[UsedImplicitly]
		public IEnumerable ItemsSource
		{
			get => _adapter.ItemsSource;
			// Swapping the adapter's list under an open popup is avoided by parking the value; the
			// getter keeps returning the old list until OnPopupWindowDismissEvent applies the
			// parked one.
			set
			{
				if (_listPopupWindow.IsShowing)
				{
					_actualItemSource = value;
					return;
				}

				_actualItemSource = null;
				_adapter.ItemsSource = value;
			}
		}


		public Color TextColor
		{
			get => _textColor;
			set
			{
				// The unchanged colour is not pushed to the text field again.
				if (value == _textColor)
				{
					return;
				}

				_textColor = value;
				EditText.SetTextColor(value);
			}
		}

		public Color ActiveHintColor
		{
			get => _activeHintColor;
			set
			{
				_activeHintColor = value;
				UpdateHintAndBottomLineColor();
			}
		}

		public Color DefaultHintColor
		{
			get => _defaultHintColor;
			set
			{
				_defaultHintColor = value;
				UpdateHintAndBottomLineColor();
			}
		}

		private ILtrControlsGravityService GravityService
		{
			// Resolved on first use and cached afterwards.
			get
			{
				if (_ltrControlsGravityService == null)
				{
					_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>();
				}

				return _ltrControlsGravityService;
			}
		}

		[UsedImplicitly]
		public bool BlurTextItemsInsideEditableBindableSpinnerIfDisabled
		{
			get => _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
			set
			{
				_blurTextItemsInsideEditableBindableSpinnerIfDisabled = value;

				// True renders each item's DisplayValue coloured by its IsDisabled flag; false
				// renders plain text. SetTheme replaces the same item view, so the last of the two
				// calls decides how rows look.
				if (_blurTextItemsInsideEditableBindableSpinnerIfDisabled)
				{
					_adapter.SetColoredTextItemView<SizeControlItem, decimal>(item => item.DisplayValue, item => item.IsDisabled, ToStringConverter<decimal>.Instance);
				}
				else
				{
					_adapter.SetPlainTextItemView<SizeControlItem, decimal>(item => item.DisplayValue);
				}
			}
		}

		[UsedImplicitly]
		public event EventHandler TextChanged;

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();

			EditText.TextHorizontalGravity = GravityService.GravityStart;
			EditText.InitTextDirection();
			// Typed or pasted text must pass both the decimal filter and the 14-character cap.
			EditText.SetFilters(new IInputFilter[] { new DecimalInputFilter(27), new InputFilterLengthFilter(MaxTotalDigitsConstraint) });
		}

		private void OnFocusChange(bool focused)
		{
			UpdateHintAndBottomLineColor();
		}

		/// <summary>
		/// An error text takes priority. If Error is empty, a focused field gets ActiveHintColor
		/// and an unfocused one gets DefaultHintColor. If Context is null, nothing is changed.
		/// </summary>
		private void UpdateHintAndBottomLineColor()
		{
			Context context = Context;
			if (context == null)
			{
				return;
			}

			if (Error.HasChars())
			{
				Color color = context.GetErrorColorDependingOnApi();

				BottomLine.SetBackgroundColor(color);
				CaptionLabel.SetTextColor(color);
				UnitsLabel.SetTextColor(color);
			}
			else
			{
				Color color = EditText.EditText.IsFocused ? ActiveHintColor : DefaultHintColor;
				CaptionLabel.SetTextColor(color);
				UnitsLabel.SetTextColor(color);
				BottomLine.SetBackgroundColor(color);
			}
		}

		/// <summary>
		/// Every handler added here is removed in OnLayoutDetachedFromWindow, so repeated attach
		/// and detach cycles never stack subscriptions.
		/// </summary>
		protected override void OnLayoutAttachedToWindow()
		{
			base.OnLayoutAttachedToWindow();

			_detached = false;

			EditTextArea.Click += SetFocusAndShowKeyboard;
			EditText.FocusChanged += OnFocusChange;
			EditText.TextChanged += OnTextChanged;
			ArrowClickArea.Click += TryShowPopup;
			ArrowImageView.Click += TryShowPopup;

			_listPopupWindow.ItemClick += OnPopupWindowItemClick;
			_listPopupWindow.DismissEvent += OnPopupWindowDismissEvent;
		}

		protected override void OnLayoutDetachedFromWindow()
		{
			_detached = true;

			EditTextArea.Click -= SetFocusAndShowKeyboard;
			EditText.FocusChanged -= OnFocusChange;
			EditText.TextChanged -= OnTextChanged;
			ArrowClickArea.Click -= TryShowPopup;
			ArrowImageView.Click -= TryShowPopup;

			_listPopupWindow.ItemClick -= OnPopupWindowItemClick;
			_listPopupWindow.DismissEvent -= OnPopupWindowDismissEvent;
			// The dismiss handler has already been removed, so closing the popup here leaves any
			// parked list unapplied until a later ItemsSource set or dismiss.
			_listPopupWindow.Dismiss();

			base.OnLayoutDetachedFromWindow();
		}

		/// <summary>
		/// Copies the current values straight into the views before the bindings exist. The Manual
		/// result hands further synchronisation to CreateBindings. The units label is written raw
		/// here and wrapped in parentheses only by the binding.
		/// </summary>
		public override BindMode Prebind(ISizeViewModel viewModel)
		{
			base.Prebind(viewModel);

			EditText.Text = DecimalToStringConverter.ConvertStatic(viewModel.SizeValuesViewModel.Value);
			ItemsSource = viewModel.SizeValuesViewModel.PredefinedValues.Value;
			UnitsLabel.Text = viewModel.SizeValuesViewModel.Label;

			// Inverted like the IsLimitedRiskAccount binding in CreateBindings, so limited-risk
			// accounts get plain item rows.
			BlurTextItemsInsideEditableBindableSpinnerIfDisabled = !viewModel.IsLimitedRiskAccount;

			return BindMode.Manual;
		}

		protected override void CreateBindings(BindingDescriptionSet<NewSizeControl, ISizeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Binds the field text to SizeValuesViewModel.Value through the decimal-string
			// converter, ItemsSource to the predefined values, and the row style to the inverse of
			// IsLimitedRiskAccount. It also formats the units label, so a label "lots" shows as
			// "(lots)".
			bindingSet.BindProperty<NewSizeControl, ISizeViewModel, decimal?, SizeControlDecoratedEditText, string>(EditText, v => v.Text, vm => vm.SizeValuesViewModel.Value, DecimalToStringConverter.Instance).BindProperty(this, v => v.ItemsSource, vm => vm.SizeValuesViewModel.PredefinedValues.Value).BindProperty(this, v => v.BlurTextItemsInsideEditableBindableSpinnerIfDisabled, vm => vm.IsLimitedRiskAccount, InvertedBooleanConverter.Instance).BindText(UnitsLabel, vm => vm.SizeValuesViewModel.Label, StringFormatConverter.Instance, "({0})");
		}

		protected override void Localize()
		{
			base.Localize();

			CaptionLabel.Text = MobileStrings.Quantity;
		}

		private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// Writing the text fires OnTextChanged and the Value binding, just as typing would.
			EditText.Text = _adapter.GetItemText(e.Position);
			_listPopupWindow.Dismiss();
		}

		private void UpdateSelectedValue(string value)
		{
			// GetItemIndex gives -1 when no item matches the text, and then no row is marked.
			int selectedPortion = _adapter.GetItemIndex(value);
			if (selectedPortion != -1)
			{
				_listPopupWindow.SetSelection(selectedPortion);
			}
		}

		private void TryShowPopup(object sender, EventArgs e)
		{
			if (!AllowEdit)
			{
				return;
			}

			if (_detached)
			{
				_logger.Warn("CTXM-9047. Try show popup after detached.");
				return;
			}

			// The popup is told it has no use for the soft keyboard.
			_listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;

			_listPopupWindow.Show();
			// The ListView is set after Show because ListPopupWindow creates its list only when
			// shown. Single choice lets UpdateSelectedValue mark the row that matches the current
			// text.
			_listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
			UpdateSelectedValue(EditText.Text);
		}

		public void SetArrowColor(Core.Framework.Extension.System.Color color)
		{
			var androidColor = color.ToAndroidColor();
			var tintList = Android.Content.Res.ColorStateList.ValueOf(androidColor);
			ImageViewCompat.SetImageTintList(ArrowImageView, tintList);
		}

		private void SetFocusAndShowKeyboard(object sender, EventArgs e)
		{
			EditText.SetFocusAndShowKeyboard();
		}

		/// <summary>
		/// This applies the list parked by ItemsSource while the popup was open. The ItemsSource
		/// setter clears _actualItemSource, so a later dismiss does not re-apply the same list.
		/// </summary>
		private void OnPopupWindowDismissEvent(object sender, EventArgs e)
		{
			// Only re-applies when the popup is actually closed and a list was parked while it was
			// open.
			if (!_listPopupWindow.IsShowing && _actualItemSource != null)
			{
				ItemsSource = _actualItemSource;
			}
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// A trailing decimal separator means the number is still being typed. With "." as
			// separator, "12." raises nothing, while "12.5" raises TextChanged.
			bool hasUnfinishedDecimalValue = EditText.Text.EndsWith(System.Globalization.CultureInfo.DefaultThreadCurrentUICulture.NumberFormat.NumberDecimalSeparator);

			if (hasUnfinishedDecimalValue)
			{
				return;
			}

			TextChanged?.Invoke(this, e);
		}

		public void SetTheme(Theme theme)
		{
			if (theme == Theme.Dark)
			{
				// The dark theme gets its own row view creator, replacing any row style set
				// through BlurTextItemsInsideEditableBindableSpinnerIfDisabled.
				_adapter.SetItemViewCreatorForDarkTheme((inflater, dataContext, parent, layoutId) => new DarkThemeTemporaryTextSpinnerItemView(inflater, dataContext, parent, layoutId));
			}
			else
			{
				_adapter.SetColoredTextItemView<SizeControlItem, decimal>(item => item.DisplayValue, item => item.IsDisabled, ToStringConverter<decimal>.Instance);
			}
		}

		/// <summary>
		/// Each accessor looks its child view up by id on every use and does not cache the result.
		/// </summary>
		private TextView CaptionLabel => FindViewById<TextView>(Resource.Id.CaptionLabel);

		private TextView UnitsLabel => FindViewById<TextView>(Resource.Id.UnitsLabel);

		private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.spinner_arrow);

		private FrameLayout ArrowClickArea => FindViewById<FrameLayout>(Resource.Id.spinner_arrow_click);

		private SizeControlDecoratedEditText EditText => FindViewById<SizeControlDecoratedEditText>(Resource.Id.EditText);

		private View BottomLine => FindViewById<View>(Resource.Id.BottomLine);

		private View EditTextArea => FindViewById<View>(Resource.Id.EditText_area);
	}
}
