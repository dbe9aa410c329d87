/*
 * Closes the generic PriceAlertsTabViewBase over two view model types, one main and one
 * per-symbol, so that each price-alert tab takes all of its layout and bindings from that base.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Common.Domain.Application;
using Common.Domain.Trade;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
	public class MainPriceAlertsTabView : PriceAlertsTabViewBase<MainPriceAlertsTabViewModel>
	{
	}

	public class SymbolPriceAlertsTabView : PriceAlertsTabViewBase<SymbolPriceAlertsTabViewModel>
	{
	}
}
