/*
 * Bottom navigation bar built in code with five app items. It retitles them whenever the culture
 * changes and binds their visibility, the selected item and the chat icon to the view model.
 * AddSubviews creates the menu and subscribes to culture changes; RemoveSubviews unsubscribes and
 * removes the bar.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using AndroidX.Core.Content;
using Common.Domain.Application;
using Common.Domain.Services.App;
using Google.Android.Material.BottomNavigation;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Localization;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Core.Binding;
using Core.Binding.BindingContext;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Main
{
	[Register("mirinex.BottomMenuView")]
	public sealed class BottomMenuView : BindableFrameLayout<BottomMenuView, IBottomMenuViewModel>, ICurrentCultureChangedUIThreadListener
	{
		public BottomMenuView(Context context) : base(context)
		{
		}

		public BottomMenuView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		public void OnCurrentCultureChangedInUIThread()
		{
			Localize();
		}

		protected override void AddSubviews()
		{
			// A null icon tint keeps the drawables' own colours, and the labelled mode shows every
			// item's label.
			BottomNavigationView = new BottomNavigationView(Context)
			{
				ItemIconTintList = null,
				LabelVisibilityMode = LabelVisibilityMode.LabelVisibilityLabeled,
				ItemTextColor = ContextCompat.GetColorStateList(Android.App.Application.Context, Resource.Color.bottom_navigation_color)
			};

			BottomNavigationView.SetBackgroundColor(ColorExtensions.ColorFromResourceId(Android.Resource.Color.White));

			var menu = BottomNavigationView.Menu;
			// Clearing first means only the items added below are in the menu.
			menu.Clear();

			// Each ?. leaves the item property null if the menu returns no item, which is why
			// later calls on the items are null-conditional.
			TradeAppItem = menu
				.Add(0, Resource.Id.item_trade, 0, MobileStrings.TradeAppName)?
				.SetIcon(Resource.Drawable.icon_trade)?
				.SetVisible(true);

			CopyAppItem = menu
				.Add(0, Resource.Id.item_copy, 0, MobileStrings.CopyAppName)?
				.SetIcon(Resource.Drawable.icon_copy);
			
			BlotterAppItem = menu
				.Add(0, Resource.Id.item_blotter, 0, MobileStrings.BlotterAppName)?
				.SetIcon(Resource.Drawable.icon_blotter);
			
			FundsManagementAppItem = menu
				.Add(0, Resource.Id.item_deposit, 0, MobileStrings.DepositAppName)?
				.SetIcon(Resource.Drawable.icon_deposit);

			// This starting icon is replaced once the unread-count binding sets icon_chat or
			// icon_chat_new.
			ChatAppItem = menu
				.Add(0, Resource.Id.item_chat, 0, MobileStrings.ChatAppName)?
				.SetIcon(Resource.Drawable.icon_blotter);

			var notificationService = RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>();

			// This listener is removed again in RemoveSubviews.
			notificationService.CurrentCultureChangedEvent.AddListener(this, true);

			// The titles were just set when the items were added; this same method reapplies them
			// on every culture change.
			Localize();

			AddView(BottomNavigationView);
		}

		private void Localize()
		{
			TradeAppItem?.SetTitle(MobileStrings.TradeAppName);
			CopyAppItem?.SetTitle(MobileStrings.CopyAppName);
			BlotterAppItem?.SetTitle(MobileStrings.BlotterAppName);
			FundsManagementAppItem?.SetTitle(MobileStrings.DepositAppName);
			ChatAppItem?.SetTitle(MobileStrings.ChatAppName);
		}

		protected override void RemoveSubviews()
		{
			var notificationService = RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>();

			notificationService.CurrentCultureChangedEvent.RemoveListener(this);

			RemoveView(BottomNavigationView);
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<BottomMenuView, IBottomMenuViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The trade item has no visibility binding and stays visible as set above.
			bindingSet
				.BindOneWay(this, (v, value) => v.BlotterAppItem?.SetVisible(value), vm => vm.IsBlotterVisible)
				.BindOneWay(this, (v, value) => v.ChatAppItem?.SetVisible(value), vm => vm.IsChatVisible)
				.BindOneWay(this, (v, value) => v.CopyAppItem?.SetVisible(value), vm => vm.IsCopyVisible)
				.BindOneWay(this, (v, value) => v.FundsManagementAppItem?.SetVisible(value), vm => vm.IsFundsManagementVisible);

			// The custom target binding connects BottomNavigationView item selection with
			// SelectedBottomMenuItem.
			bindingSet
				.Bind(BottomNavigationView)
				.ForTargetBindingFactory(v => new NavigationItemSelectedTargetBinding(v))
				.To((IBottomMenuViewModel vm) => vm.SelectedBottomMenuItem);

			// An unread count of 3 gives icon_chat_new, while 0 or less gives icon_chat.
			bindingSet
				.BindOneWay(ChatAppItem, (v, value) => v.SetIcon(value > 0 ? Resource.Drawable.icon_chat_new : Resource.Drawable.icon_chat), vm => vm.ChatWithBrokerUnreadMessageCountViewModel.Value);
		}

		/// <summary>
		/// Kept so that Localize and the bindings can reach each item after it is built.
		/// </summary>
		private IMenuItem TradeAppItem { get; set; }

		private IMenuItem CopyAppItem { get; set; }

		private IMenuItem BlotterAppItem { get; set; }

		private IMenuItem FundsManagementAppItem { get; set; }

		private IMenuItem ChatAppItem { get; set; }

		private BottomNavigationView BottomNavigationView { get; set; }
	}
}
