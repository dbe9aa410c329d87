/*
 * Full-screen tabbed trade screen. It supplies its layout, tab strip, ribbon and pager ids to
 * BaseFullScreenTabbedFragment. Once the layout exists, it lowers the pager's swipe sensitivity.
 */
using Android.Views;
using AndroidX.ViewPager2.Widget;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs
{
	public class TradeAppView : BaseFullScreenTabbedFragment<TradeAppViewModel>
	{
		protected override int LayoutId => Resource.Layout.trade_app_fragment;
		
		protected override int TabLayoutId => Resource.Id.tabs;
		
		protected override int RibbonViewId => Resource.Id.bottom_tab_and_menu;
		
		protected override int ViewPager2Id => Resource.Id.vp_trade;

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			var vp = FindViewById<ViewPager2>(ViewPager2Id);
			// Runs after base.OnLayoutCreated so that the pager is part of the created layout. The
			// null-conditional skips the tweak if vp_trade is not found.
			vp?.ReduceDragSensitivity();
		}
    }
}
