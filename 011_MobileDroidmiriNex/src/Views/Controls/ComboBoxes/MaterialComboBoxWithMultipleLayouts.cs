/*
 * Combo box view that inflates its own layout, shows the current selection in a container through
 * a view the adapter builds, and lists ItemsSource in a modal ListPopupWindow anchored to itself.
 * A click on the view opens the popup and highlights the index of SelectedItem. An item click
 * reported by the adapter sets SelectedItem by position and closes the popup. Setting SelectedItem
 * rebuilds the selected view, sets its DataContext and raises SelectedItemChanged. Click and
 * adapter handlers are attached in OnAttachedToWindow and removed in OnDetachedFromWindow, which
 * also dismisses the popup, and an application deactivation closes it too.
 */
using System;
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using JetBrains.Annotations;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
	/// <summary>
	/// The registered Java name lets layout XML refer to this view by that name.
	/// </summary>
	[Register("ctrader.MaterialComboBoxWithMultipleLayouts")]
	public class MaterialComboBoxWithMultipleLayouts : AndroidX.ConstraintLayout.Widget.ConstraintLayout
	{
		/// <summary>
		/// Fractions of the screen size that SetupFullScreenDialog uses for the popup offsets and
		/// for the share of width and height left as padding.
		/// </summary>
		private const double HorizontalOffsetCoefficient = 0.065;
		private const double VerticalOffsetCoefficient = 0.5;
		private const double FullscreenPaddingCoefficient = 0.15;
		[NotNull]
		private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
		[NotNull]
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ComboBoxWithMultipleLayouts");

		[NotNull]
		public ComboBoxWithMultipleLayoutsAdapter Adapter { get; }

		[NotNull]
		private ListPopupWindow _listPopupWindow;

		public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
		{
			get => Adapter.ItemTemplateSelector;
			set => Adapter.ItemTemplateSelector = value;
		}

		[CanBeNull]
		private object _selectedItem;

		[CanBeNull]
		public object SelectedItem
		{
			get => _selectedItem;
			[UsedImplicitly]
			set
			{
				// For object this is a reference comparison, so an equal but distinct item still
				// rebuilds the view and raises the event.
				if (_selectedItem == value)
				{
					return;
				}

				InstanceLog("Set SelectedItem to " + value.ToStringOrNullValue("<NULL>"));
				_selectedItem = value;

				CreateSelectedViewIfNeeded();

				if (_selectedView != null)
				{
					_selectedView.DataContext = _selectedItem;
				}

				SelectedItemChanged?.Raise(null);
			}
		}

		[NotNull]
		public IEnumerable ItemsSource
		{
			get => Adapter.ItemsSource;
			[UsedImplicitly]
			set
			{
				InstanceLog("Set ItemsSource to " + ((object) value).ToStringOrNullValue("<NULL>"));
				Adapter.ItemsSource = value;
			}
		}

		[NotNull]
		public string Hint
		{
			get => HintTextView.Text;
			set => HintTextView.Text = value;
		}

		public int SelectedItemTemplateId { get; set; }

		[UsedImplicitly]
		public event EventHandler SelectedItemChanged;

		[CanBeNull]
		private BaseListItemView _selectedView;

		public int DropDownWidth
		{
			get => _listPopupWindow.Width;
			set => _listPopupWindow.Width = value;
		}

		public int DropDownHorizontalOffset
		{
			get => _listPopupWindow.HorizontalOffset;
			set => _listPopupWindow.HorizontalOffset = value;
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java peer; this path skips layout inflation,
		/// popup setup, adapter assignment and service resolution.
		/// </summary>
		protected MaterialComboBoxWithMultipleLayouts(IntPtr javaReference, JniHandleOwnership transfer) :
			base(javaReference, transfer)
		{
			_logger.Info("MaterialComboBoxWithMultipleLayouts ctor3");
		}

		public MaterialComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs) :
			this(context, attrs, new ComboBoxWithMultipleLayoutsAdapter(context))
		{
			_logger.Info("MaterialComboBoxWithMultipleLayouts ctor1");
		}

		protected MaterialComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs,
			ComboBoxWithMultipleLayoutsAdapter adapter) : base(context, attrs)
		{
			_logger.Info("MaterialComboBoxWithMultipleLayouts ctor2 started");

			Adapter = adapter;
			// Inflation must come before any use of HintTextView or SelectedItemContainer, which
			// find their children by id in this layout.
			LayoutInflater.From(Context)
				.NotNull()
				.Inflate(Resource.Layout.view_material_combo_box_with_multiple_layouts, this, true);

			SetupPopup(context, attrs);
			_listPopupWindow.SetAdapter(Adapter);

			_foregroundUIThreadApplicationState =
				Common.Domain.Application.RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
			_foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;

			_logger.Info("MaterialComboBoxWithMultipleLayouts ctor2 finished");
		}

		private void OnApplicationStateDeactivated()
		{
			ClosePopupIfShown();
		}

		private void SetupPopup(Context context, IAttributeSet attrs)
		{
			// The popup is anchored to this view, and Modal lets it take focus while it is shown.
			_listPopupWindow = new ListPopupWindow(Context, attrs)
			                   {
				                   AnchorView = this,
				                   Modal = true,
				                   PromptPosition = ListPopupWindow.PromptPositionAbove
			                   };

			_listPopupWindow.DismissEvent += ListPopupWindowOnDismiss;

			_listPopupWindow.SetBackgroundDrawable(
				ContextCompat.GetDrawable(context, Resource.Drawable.material_combobox_popup_background));
		}

		/// <summary>
		/// On a 1080 by 1920 screen this gives width 918, height 1632, vertical offset -960 and
		/// horizontal offset -70 (-70.2 truncated toward zero); the sizes come from the system
		/// display metrics, not from this view's context.
		/// </summary>
		public void SetupFullScreenDialog()
		{
			var screenHeight = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
			var screenWidth = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;

			_listPopupWindow.Width = (int) (screenWidth * (1 - FullscreenPaddingCoefficient));
			_listPopupWindow.Height = (int) (screenHeight * (1 - FullscreenPaddingCoefficient));
			_listPopupWindow.VerticalOffset = (int) (-screenHeight * VerticalOffsetCoefficient);
			_listPopupWindow.HorizontalOffset = (int) (-screenWidth * HorizontalOffsetCoefficient);
		}

		private void ListPopupWindowOnDismiss(object sender, EventArgs e)
		{
			InstanceLog("ListPopupWindowOnDismiss");
			// The handler removes itself, so only the first dismissal of this popup is logged.
			_listPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
		}

		private void InstanceLog(string message)
		{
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
			// The position indexes the enumerated items, and ElementAt throws if it falls outside
			// the sequence.
			SelectedItem = ItemsSource.OfType<object>().ElementAt(position);
		}

		[NotNull] private TextView HintTextView => FindViewById<TextView>(Resource.Id.hintTextView);

		[NotNull]
		private FrameLayout SelectedItemContainer => FindViewById<FrameLayout>(Resource.Id.selectedItemView);

		protected void ClosePopupIfShown()
		{
			InstanceLog("ClosePopupIfShown");

			if (!_listPopupWindow.IsShowing)
			{
				return;
			}

			InstanceLog("Popup is shown, dismissing");

			_listPopupWindow.Dismiss();
		}

		private void OnClick(object sender, EventArgs e)
		{
			if (!Enabled || _listPopupWindow.IsShowing)
			{
				return;
			}

			InstanceLog("OnClick started");

			// NotNeeded keeps the soft keyboard from being brought up with the popup.
			_listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
			_logger.Info("ShowPopup");
			_listPopupWindow.Show();
			// A ListPopupWindow's ListView exists only after Show, so ChoiceMode is set
			// afterwards.
			_listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

			var selectedPosition = ItemsSource.IndexOf(SelectedItem);
			InstanceLog($"{nameof(selectedPosition)} = {selectedPosition}, SelectedItem = {SelectedItem.ToStringOrNullValue("<NULL>")}");

			// Negative results are skipped, which leaves the list at its default position.
			if (selectedPosition >= 0)
			{
				_listPopupWindow.SetSelection(selectedPosition);
			}

			InstanceLog("OnClick finished");
		}

		protected override void OnAttachedToWindow()
		{
			InstanceLog("OnAttachedToWindow started");

			// Builds the selected view for a SelectedItem that was assigned before the view was
			// attached.
			CreateSelectedViewIfNeeded();

			base.OnAttachedToWindow();

			Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;
			Click += OnClick;

			InstanceLog("OnAttachedToWindow finished");
		}

		/// <summary>
		/// Rebuilds the selected view each time it runs and replaces whatever the container held.
		/// </summary>
		private void CreateSelectedViewIfNeeded()
		{
			// With no item nothing is rebuilt, so the container keeps whatever it already shows.
			if (SelectedItem == null)
			{
				return;
			}

			_selectedView = Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer,
				SelectedItemTemplateId);
			SelectedItemContainer.RemoveAllViews();
			SelectedItemContainer.AddView(_selectedView.Content);
		}

		protected override void OnDetachedFromWindow()
		{
			InstanceLog("OnDetachedFromWindow started");

			ClosePopupIfShown();

			Click -= OnClick;
			_foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;

			Adapter.ItemIndexClicked -= AdapterOnItemIndexClicked;

			_listPopupWindow.Dismiss();
			base.OnDetachedFromWindow();

			InstanceLog("OnDetachedFromWindow finished");
		}
	}
}
