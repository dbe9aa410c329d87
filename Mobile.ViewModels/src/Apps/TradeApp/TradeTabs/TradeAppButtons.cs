/*
 * Supplies the trade app's main-screen buttons for whichever tab is selected, matching on the
 * tab's runtime type. Each button and its command is built once in the constructor, and every
 * lookup returns that same instance; the work happens only in the commands when tapped. The order
 * buttons read the current watchlist at tap time and open the create-order form on the Sell side.
 * The history and price alerts commands create their target view model anew on each tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Traders;
using Common.Domain.Trade.History;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The trade app's buttons on the main screen, by tab: the positions tab's floating button opens a new market
    /// order and the orders tab's a new limit order (of the current watchlist's first symbol; the form's symbol
    /// selector changes it), the history tab's opens the history filter; the price alerts tab puts a create-alert
    /// button in the action bar.
    /// </summary>
    [Export(typeof(TradeAppButtons), InstanceKind.PerDependency)]
    public sealed class TradeAppButtons
    {
        private readonly INavigationService _navigationService;
        private readonly ICurrentWatchlistSymbolRepository _watchlistSymbols;
        private readonly ICreateOrderViewModelFactory _createOrderFactory;
        /// <summary>
        /// ActionButtonOf returns these same instances, so repeated lookups for one tab give the
        /// same reference.
        /// </summary>
        private readonly ActionButtonDescription _newMarketOrder;
        private readonly ActionButtonDescription _newLimitOrder;
        private readonly ActionButtonDescription _historyFilter;
        private readonly IReadOnlyList<IToolbarItemViewModel> _priceAlertsToolbarItems;

        public TradeAppButtons(INavigationService navigationService, ICurrentWatchlistSymbolRepository watchlistSymbols,
                               ICreateOrderViewModelFactory createOrderFactory, IHistoryFilterSettingsStorage historyFilterSettings,
                               Func<CreateNewAlertViewModel> createAlert)
        {
            _navigationService = navigationService;
            _watchlistSymbols = watchlistSymbols;
            _createOrderFactory = createOrderFactory;
            // Both order buttons use Sell button types, and NewOrder always passes TradeSide.Sell;
            // only the order kind differs between them.
            _newMarketOrder = new ActionButtonDescription(ActionButtonType.SellMarket, MobileStrings.ActionButton_NewOrder,
                new MobileCommand(() => NewOrder(NewOrderKind.Market)));
            _newLimitOrder = new ActionButtonDescription(ActionButtonType.SellLimit, MobileStrings.ActionButton_NewOrder,
                new MobileCommand(() => NewOrder(NewOrderKind.Limit)));
            // A new filter view model is created on every tap, with null as its first argument and
            // the shared settings storage.
            _historyFilter = new ActionButtonDescription(ActionButtonType.ContextMenu, MobileStrings.ActionButton_HistoryFilter,
                new MobileCommand(() => navigationService.Navigate(new HistoryFilterViewModel(null, historyFilterSettings))));
            // The createAlert factory runs inside the command, so each tap navigates to a new
            // create-alert view model rather than a shared one.
            _priceAlertsToolbarItems = new IToolbarItemViewModel[]
            {
                new ToolbarItemViewModel(TabToolbarItemKind.Alerts, MobileStrings.SetPriceAlertView_CreateAlert,
                    new MobileCommand(() => navigationService.Navigate(createAlert())))
            };
        }

        /// <summary>
        /// Returns an empty array, never null, for every tab other than price alerts, so callers
        /// can enumerate the result without a check.
        /// </summary>
        public IReadOnlyList<IToolbarItemViewModel> ToolbarItemsOf(ITabViewModel tab) =>
            tab is MainPriceAlertsTabViewModel ? _priceAlertsToolbarItems : Array.Empty<IToolbarItemViewModel>();

        /// <summary>
        /// Type patterns also match subclasses. Any other tab, including the watchlist, gets null,
        /// which means no button.
        /// </summary>
        public ActionButtonDescription ActionButtonOf(ITabViewModel tab) => tab switch
        {
            MainPositionsTabViewModel => _newMarketOrder,
            MainOrdersTabViewModel => _newLimitOrder,
            MainHistoryTabViewModel => _historyFilter,
            _ => null
        };

        private void NewOrder(NewOrderKind kind)
        {
            // Walks the watchlist in order and takes the first item whose WatchlistSymbolItem is
            // present and yields a symbol model. For example, if the first entry has no symbol
            // model and the second has one, the second is used.
            var symbol = _watchlistSymbols.Items.Select(item => item.WatchlistSymbolItem?.TryGetSymbolModel()).FirstOrDefault(s => s != null);
            // When the watchlist is empty or no item resolves to a symbol, the tap does nothing.
            if (symbol != null)
                _navigationService.Navigate(_createOrderFactory.Create(symbol, TradeSide.Sell, kind));
        }
    }
}
