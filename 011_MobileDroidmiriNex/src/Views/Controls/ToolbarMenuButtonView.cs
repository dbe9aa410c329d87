/*
 * A toolbar button that opens a modal popup menu of toolbar items. The popup is created in
 * OnLayoutAttachedToWindow and dismissed in OnLayoutDetachedFromWindow. The button click and
 * adapter item-click handlers are subscribed and removed in the same two methods. Bindings drive
 * the view's visibility, the adapter's items and the button background from the menu view model,
 * and tapping a menu item closes the popup through the adapter's ItemClicked event.
 */
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls;

public class ToolbarMenuButtonView : BindableView<ToolbarMenuButtonView, IToolbarMenuViewModel>
{
	private readonly ToolbarMenuPopupViewAdapter _adapter;

	/// <summary>
	/// This stays null until SetupPopup runs on attach, and the handlers that dereference it rely
	/// on that having happened.
	/// </summary>
	private ListPopupWindow? _listPopupWindow;
	protected override int    LayoutId { get; } = Resource.Layout.toolbar_item_view;

	public ToolbarMenuButtonView(Context context) : base(context, null)
	{
		_adapter = new ToolbarMenuPopupViewAdapter(context) { ItemTemplateId = Resource.Layout.toolbar_menu_item_view };
		_adapter.SetDropdownItemViewCreator(ToolbarMenuItemView.CreateAndInitialize);
	}

	private Button Button => FindViewById<Button>(Resource.Id.button_from_toolbar_menu)!;

	private void ClosePopupIfShown()
	{
		if (!_listPopupWindow!.IsShowing)
			return;

		_listPopupWindow.Dismiss();
	}

	protected override void OnLayoutAttachedToWindow()
	{
		base.OnLayoutAttachedToWindow();
		// The popup must exist before the click handler is subscribed, since OnClick dereferences
		// it.
		SetupPopup();
		Button.Click += OnClick;
		_adapter.ItemClicked += ClosePopupIfShown;
	}

	private void OnClick(object? sender, EventArgs e)
	{
		if (!Enabled || _listPopupWindow!.IsShowing) return;

		_listPopupWindow.Show();

		// The padding can only be set after Show, because the popup's ListView does not exist
		// before then.
		SetListPopupWindowTopPadding();
	}

	private void SetListPopupWindowTopPadding()
	{
		// Adds 4 dp of top padding to the list, then calls PostShow on the popup that is already
		// showing.
		_listPopupWindow!.ListView!.SetPaddingRelative(0, 4.DpToPx(), 0, 0);
		_listPopupWindow.PostShow();
	}

	private void SetupPopup()
	{
		// Measuring with spec 0 (unspecified) fills MeasuredWidth, which the horizontal offset
		// below needs.
		base.Measure(0, 0);
		// The popup is 256 dp wide and is shifted left by the button's measured width. It is
		// lowered by 0 dp for the GuruAssistant kind and otherwise raised by 30 dp; a null
		// DataContext also gets -30.
		_listPopupWindow = new ListPopupWindow(Context!.NotNull(), null, Resource.Attribute.listPopupWindowStyle)
		{
			AnchorView = this,
			Modal = true,
			Width = 256.DpToPx(),
			HorizontalOffset = -1 * MeasuredWidth,
			VerticalOffset = ((DataContext?.Kind is TabToolbarItemKind.GuruAssistant) ? 0 : -30).DpToPx()
		};
		_listPopupWindow.SetAdapter(_adapter);
	}

	protected override void OnLayoutDetachedFromWindow()
	{
		base.OnLayoutDetachedFromWindow();
		// The popup is dismissed on detach so it does not outlive the window it is anchored to.
		_listPopupWindow!.Dismiss();
		Button.Click -= OnClick;
		_adapter.ItemClicked -= ClosePopupIfShown;
	}

	protected override void CreateBindings(BindingDescriptionSet<ToolbarMenuButtonView, IToolbarMenuViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		bindingSet.BindProperty(this, v => v.Visibility, vm => vm.IsVisible, TrueToVisibleFalseToGoneConverter.Instance);
		bindingSet.BindProperty(_adapter, v => v.ItemsSource, vm => vm.MenuItems!);
		bindingSet.BindBackgroundResourceId(Button, vm => vm.Kind,
			TabToolbarItemKindToImageConverter.Instance);
	}
}
