/*
 * Orders tab view for the main orders list. Layout, bindings and behavior come from
 * OrdersTabViewBase, which is closed here over MainOrdersTabViewModel.
 */
using Android.Graphics;
using Android.Util;
using Android.Views;

using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Apps;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class MainOrdersTabView : OrdersTabViewBase<MainOrdersTabViewModel>
    {
        public MainOrdersTabView() : base() { }
    }
}
