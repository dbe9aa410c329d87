/*
 * Provides a combo box whose closed state shows the selected item through its own template, and
 * whose list opens in a modal ListPopupWindow anchored to the control. Layout attributes read in
 * the constructor choose the content layout, arrow gravity, underline, and popup size and offsets,
 * or a near-full-screen popup. Tapping the control shows the popup and highlights the current
 * selection. The adapter reports a tapped row index, which becomes SelectedItem; this rebuilds the
 * displayed view and raises SelectedItemChanged before the popup closes. Click handlers live only
 * between attach and detach, and the popup is also closed when the foreground application state is
 * deactivated.
 */
using System;
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
	[Register("mirinex.ComboBoxWithMultipleLayouts")]
	public class ComboBoxWithMultipleLayouts : ConstraintLayout
	{
		private static readonly ILogger _logger =
			LoggerFactory.GetClassLogger(nameof(ComboBoxWithMultipleLayouts));

		/// <summary>
		/// Fractions of the screen size used only by the full-screen popup: 15% is trimmed from
		/// width and height. The popup is shifted up by half the screen height and left by 6.5% of
		/// the screen width.
		/// </summary>
		private const double HorizontalOffsetCoefficient = 0.065;
		private const double VerticalOffsetCoefficient = 0.5;
		private const double FullscreenPaddingCoefficient = 0.15;

		private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;

		private GravityFlags _arrowImageViewGravity;
		private float? _dropDownHorizontalOffset;
		private float? _dropDownWidth;
		private bool _isUnderlined;
		private ListPopupWindow _listPopupWindow;
		private bool _occupyAllWidthSpaceWithSpacer;
		private object _selectedItem;
		private int _selectedTemplateId;
		private BaseListItemView _selectedView;
		private bool _useFullScreenDialog;

		public ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs) : this(context, attrs, new ComboBoxWithMultipleLayoutsAdapter(context))
		{
			_logger.Info($"{nameof(ComboBoxWithMultipleLayouts)} ctor1");
		}

		protected ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs, ComboBoxWithMultipleLayoutsAdapter adapter) : base(
			context, attrs)
		{
			_logger.Info($"{nameof(ComboBoxWithMultipleLayouts)} ctor2 started");
			Adapter = adapter;
			// Attributes must be read first: the spacer flag selects the layout to inflate, and
			// the popup size and offsets used by SetupPopup come from them.
			ProcessAttributes(context, attrs);
			int layoutId = _occupyAllWidthSpaceWithSpacer ? Resource.Layout.control_combobox_with_multiple_layout_content_with_spacer : Resource.Layout.control_combobox_with_multiple_layout_content;
			LayoutInflater.From(Context).NotNull().Inflate(layoutId, this, true);
			SetupPopup(context, attrs);
			// Runs after inflation because the bottom line is found inside the inflated content.
			SetupBottomLine();
			_listPopupWindow.SetAdapter(Adapter);
			// Subscribed here, once per instance, and removed in OnDetachedFromWindow.
			_foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
			_foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;

			_logger.Info($"{nameof(ComboBoxWithMultipleLayouts)} ctor2 finished");
		}

		protected ComboBoxWithMultipleLayouts(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			_logger.Info($"{nameof(ComboBoxWithMultipleLayouts)} ctor3");
		}

		public ComboBoxWithMultipleLayoutsAdapter Adapter { get; }

		public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
		{
			get { return Adapter.ItemTemplateSelector; }
			set { Adapter.ItemTemplateSelector = value; }
		}

		public object SelectedItem
		{
			get { return _selectedItem; }
			[UsedImplicitly]
			set
			{
				// == on object compares references, so only the same instance is ignored; an equal
				// but distinct object still rebuilds the view and raises the event.
				if(_selectedItem == value)
				{
					return;
				}
				InstanceLog($"Set SelectedItem to {value.ToStringOrNullValue()}");
				_selectedItem = value;
				// A non-null item builds a fresh selected view each time. For null, no view is
				// built and any previous view stays, receiving the null data context below.
				CreateSelectedViewIfNeeded();
				if(_selectedView != null)
				{
					_selectedView.DataContext = _selectedItem;
				}
				SelectedItemChanged?.Raise();
			}
		}

		public IEnumerable ItemsSource
		{
			get { return Adapter.ItemsSource; }
			[UsedImplicitly]
			set
			{
				InstanceLog($"Set ItemsSource to {value.ToStringOrNullValue()}");
				Adapter.ItemsSource = value;
			}
		}

		private void OnApplicationStateDeactivated()
		{
			ClosePopupIfShown();
		}

		[UsedImplicitly]
		public event EventHandler SelectedItemChanged;

		private void SetupDropDownArrow()
		{
			ArrowImageView.UpdateGravity(_arrowImageViewGravity);
		}

		private void SetupPopup(Context context, IAttributeSet attrs)
		{
			// Modal popup anchored to this control. Explicit width and offset attributes override
			// the defaults, and the full-screen setup, applied last, overrides both.
			_listPopupWindow = new ListPopupWindow(context, attrs, Resource.Attribute.editTextComboBoxWithMultipleLayouts)
			{
				AnchorView = this,
				Modal = true,
				PromptPosition = ListPopupWindow.PromptPositionAbove
			};
			if(_dropDownWidth.HasValue)
			{
				_listPopupWindow.Width = (int)_dropDownWidth.Value;
			}
			if(_dropDownHorizontalOffset.HasValue)
			{
				_listPopupWindow.HorizontalOffset = (int)_dropDownHorizontalOffset.Value;
			}
			_listPopupWindow.DismissEvent += ListPopupWindowOnDismiss; ;
			if(_useFullScreenDialog)
			{
				SetupFullScreenDialog();
			}
		}

		private void SetupBottomLine()
		{
			BottomLine.Visibility = _isUnderlined ? ViewStates.Visible : ViewStates.Gone;
		}

		private void SetupFullScreenDialog()
		{
			// Uses system display metrics; e.g. on 1080×1920 the popup gets width 918, height
			// 1632, vertical offset −960, and horizontal offset −70 after the int cast truncates
			// −70.2.
			int displayHeight = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
			int displayWidth = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;

			_listPopupWindow.Width = (int)(displayWidth * (1 - FullscreenPaddingCoefficient));
			_listPopupWindow.Height = (int)(displayHeight * (1 - FullscreenPaddingCoefficient));

			_listPopupWindow.VerticalOffset = (int)(0 - displayHeight * VerticalOffsetCoefficient);
			_listPopupWindow.HorizontalOffset = (int)(0 - displayWidth * HorizontalOffsetCoefficient);
		}

		private void ProcessAttributes(Context context, IAttributeSet attrs)
		{
			using(var typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ComboBoxWithMultipleLayouts))
			{
				// Missing attributes fall back to 0 for the template id and false for the flags.
				// Width and offset stay null when absent, so SetupPopup leaves the popup defaults
				// alone.
				_selectedTemplateId = typedArray.GetResourceId(Resource.Styleable.ComboBoxWithMultipleLayouts_SelectedLayoutId, 0);
				_arrowImageViewGravity =
					GravityFlagsParser.Parse(typedArray.GetString(Resource.Styleable.ComboBoxWithMultipleLayouts_arrowImageViewGravity));
				_isUnderlined = typedArray.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_isUnderlined, false);
				_dropDownWidth = typedArray.GetNullableFloatDimension(Resource.Styleable.ComboBoxWithMultipleLayouts_listPopUpWindowWidth);
				_dropDownHorizontalOffset = typedArray.GetNullableFloatDimension(Resource.Styleable.ComboBoxWithMultipleLayouts_listPopUpWindowHorizontalOffset);
				_useFullScreenDialog =
					typedArray.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_useFullScreenDialog, false);
				_occupyAllWidthSpaceWithSpacer =
					typedArray.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_occupyAllWidthSpaceWithSpacer, false);
			}
		}

		private void ListPopupWindowOnDismiss(object sender, EventArgs e)
		{
			InstanceLog("ListPopupWindowOnDismiss");
			// Removes itself, so it runs only for the first dismissal of this popup.
			_listPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
		}

		private void InstanceLog(string message)
		{
			// The hash code in each message tells instances apart in a shared log.
			_logger.Info($"{GetHashCode()} {message}");
		}

		private void AdapterOnItemIndexClicked(int itemIndex)
		{
			InstanceLog($"item clicked, index: {itemIndex}");
			SetSelectedItem(itemIndex);
			ClosePopupIfShown();
		}

		private void SetSelectedItem(int position)
		{
			// An index past the end yields null, as does a null element; e.g. index 5 of a
			// three-item list. Either case is logged as an error and leaves the selection
			// unchanged.
			object selectedItem = ItemsSource.OfType<object>().ElementAtOrDefault(position);
			if(selectedItem == null)
			{
				_logger.Error("selectedItem was not found in combo box with multiple layout");
				return;
			}
			SelectedItem = selectedItem;
		}

		protected void ClosePopupIfShown()
		{
			InstanceLog(nameof(ClosePopupIfShown));
			if(!_listPopupWindow.IsShowing)
			{
				return;
			}
			InstanceLog("Popup is shown, dismissing");
			_listPopupWindow.Dismiss();
		}

		private void OnClick(object sender, EventArgs e)
		{
			// Ignored while disabled or already open, so repeated taps do not reopen the popup.
			if(!Enabled || _listPopupWindow.IsShowing)
			{
				return;
			}
			InstanceLog("OnClick started");
			_listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
			_logger.Info("ShowPopup");
			_listPopupWindow.Show();
			// The popup's ListView exists only after Show, so the choice mode and selection are
			// set afterwards.
			_listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
			int selectedPosition = ItemsSource.IndexOf(SelectedItem);
			InstanceLog($"{nameof(selectedPosition)} = {selectedPosition}, {nameof(SelectedItem)} = {SelectedItem.ToStringOrNullValue()}");
			// The current item is highlighted only when it is found (non-negative index) and the
			// list has more than one item. For example, a one-item list leaves nothing
			// highlighted.
			if(selectedPosition >= 0 && ItemsSource.GetCount() > 1)
			{
				_listPopupWindow.SetSelection(selectedPosition);
			}
			InstanceLog("OnClick finished");
		}

		protected override void OnAttachedToWindow()
		{
			InstanceLog("OnAttachedToWindow started");
			// Builds the selected view before the base attach, so an item set before attachment is
			// shown once the view is on screen.
			CreateSelectedViewIfNeeded();
			base.OnAttachedToWindow();
			SetupDropDownArrow();
			// The adapter's row-click and this view's click handlers are attached here and removed
			// in OnDetachedFromWindow, so they exist only while the view is attached.
			Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;
			Click += OnClick;
			InstanceLog("OnAttachedToWindow finished");
		}

		private void CreateSelectedViewIfNeeded()
		{
			if(SelectedItem == null)
			{
				return;
			}
			_selectedView = Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer, _selectedTemplateId);
			// The container holds only the current selected view's content.
			SelectedItemContainer.RemoveAllViews();
			SelectedItemContainer.AddView(_selectedView.Content);
		}

		protected override void OnDetachedFromWindow()
		{
			InstanceLog("OnDetachedFromWindow started");
			// Unsubscribes what OnAttachedToWindow and the constructor attached, and dismisses the
			// popup before the base detach.
			ClosePopupIfShown();
			Click -= OnClick;
			_foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
			Adapter.ItemIndexClicked -= AdapterOnItemIndexClicked;
			_listPopupWindow.Dismiss();
			base.OnDetachedFromWindow();
			InstanceLog("OnDetachedFromWindow finished");
		}

		private FrameLayout SelectedItemContainer => FindViewById<FrameLayout>(Resource.Id.ControlComboboxWithMultipleLayoutContent_SelectedItemContainerFrameLayout);
		private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.ControlComboboxWithMultipleLayoutContent_ArrowImageImageView);
		private View BottomLine => FindViewById<View>(Resource.Id.ControlComboboxWithMultipleLayoutContent_BottomLine);
	}
}
