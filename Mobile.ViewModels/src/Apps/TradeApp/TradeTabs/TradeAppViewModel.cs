/*
 * Assembles the trade app's tabbed page from its seven tab view models and forwards main-screen
 * button lookups to TradeAppButtons. The order of the array handed to the base class is the tab
 * order, with the watchlist first. ToolbarItems and ActionButton are recomputed from the selected
 * tab on every read. Dispose releases the tabs that implement IDisposable.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.FluidOnBoardingRibbon;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The trade app: the watchlist first, then the account's positions, pending orders, history, price alerts, transactions and
    /// bonuses, each a tab of its own. The selected tab's buttons on the main screen are <see cref="TradeAppButtons"/>.
    /// </summary>
    [Export(typeof(TradeAppViewModel), InstanceKind.PerDependency)]
    public class TradeAppViewModel : TabbedPageViewModelBase, IMainScreenButtonsProvider, IDisposable
    {
        /// <summary>
        /// Both button properties delegate to this object, passing the selected tab.
        /// </summary>
        private readonly TradeAppButtons _buttons;

        /// <summary>
        /// The base receives the tabs as one array in this fixed order, and the fluid onboarding
        /// ribbon is passed through unchanged.
        /// </summary>
        public TradeAppViewModel(WatchlistTabViewModel watchlistTab, MainPositionsTabViewModel positionsTab, MainOrdersTabViewModel ordersTab,
                                 MainHistoryTabViewModel historyTab,
                                 MainPriceAlertsTabViewModel priceAlertsTab, TransactionsTabViewModel transactionsTab, BonusesTabViewModel bonusesTab,
                                 IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel, TradeAppButtons buttons)
            : base(new ITabViewModel[] { watchlistTab, positionsTab, ordersTab, historyTab, priceAlertsTab, transactionsTab, bonusesTab }, fluidOnBoardingRibbonViewModel)
        {
            _buttons = buttons;
        }

        public override string AnalyticScreenId => "TradeApp";

        /// <summary>
        /// Not cached: each read asks TradeAppButtons again, so the next read after a tab change
        /// reflects the new tab. With the price alerts tab selected this returns the create-alert
        /// item; any other tab gives an empty list.
        /// </summary>
        public IReadOnlyList<IToolbarItemViewModel> ToolbarItems => _buttons.ToolbarItemsOf(SelectedTabViewModel);

        /// <summary>
        /// Null for the watchlist, price alerts, transactions and bonuses tabs, which have no
        /// action button.
        /// </summary>
        public ActionButtonDescription ActionButton => _buttons.ActionButtonOf(SelectedTabViewModel);

        public void Dispose()
        {
            // Only tabs that implement IDisposable are disposed; the buttons object is left as it
            // is.
            foreach (var tab in TabViewModelCollection)
                (tab as IDisposable)?.Dispose();
        }
    }
}
