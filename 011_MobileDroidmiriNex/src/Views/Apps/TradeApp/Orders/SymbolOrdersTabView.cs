/*
 * Orders tab view for a single symbol's orders. It adds nothing to OrdersTabViewBase beyond fixing
 * the view model type to SymbolOrdersTabViewModel.
 */
using Android.OS;
using Android.Views;

using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Apps;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class SymbolOrdersTabView : OrdersTabViewBase<SymbolOrdersTabViewModel>
    {
        public SymbolOrdersTabView() : base()
        {
        }
    }
}
