using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The trade app: the watchlist first, then the account's positions, pending orders, history, price alerts, transactions and
    /// bonuses, each a tab of its own.
    /// </summary>
    [Export(typeof(TradeAppViewModel), InstanceKind.PerDependency)]
    public class TradeAppViewModel : TabbedPageViewModelBase, IDisposable
    {
        public TradeAppViewModel(WatchlistTabViewModel watchlistTab, MainPositionsTabViewModel positionsTab, MainOrdersTabViewModel ordersTab,
                                 MainHistoryTabViewModel historyTab,
                                 MainPriceAlertsTabViewModel priceAlertsTab, TransactionsTabViewModel transactionsTab, BonusesTabViewModel bonusesTab,
                                 IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
            : base(new ITabViewModel[] { watchlistTab, positionsTab, ordersTab, historyTab, priceAlertsTab, transactionsTab, bonusesTab }, fluidOnBoardingRibbonViewModel)
        {
        }

        public override string AnalyticScreenId => "TradeApp";

        public void Dispose()
        {
            foreach (var tab in TabViewModelCollection)
                (tab as IDisposable)?.Dispose();
        }
    }
}
