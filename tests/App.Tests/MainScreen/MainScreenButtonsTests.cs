/*
 * One test wires a real TradeAppViewModel and its TradeAppButtons to a back stack. It checks that
 * the floating action button and the action bar's top-right buttons change with the selected trade
 * tab, and only while the trade app is on top. The tabs are uninitialized objects, and the
 * watchlist, order factory and navigation are fakes or recorders, so each tap can be judged by the
 * call or navigation it causes. The bar comes from ActionBarTests.Bar.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Tests.ViewModels.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trade.History;
using Common.Domain.Traders;
using Common.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.MainScreen
{
    /// <summary>The floating action button and the action bar's icon buttons follow the trade app's selected tab.</summary>
    public class MainScreenButtonsTests
    {
        // The tabs' own contents are not what this test is about: empty instances stand for them.
        private static T Empty<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        [Fact]
        public void Each_trade_tab_shows_its_buttons_while_the_trade_app_is_on_top_and_a_tap_opens_their_screens()
        {
            var navigation = new RecordingNavigationService();
            var symbol = Fake<ISymbol>.Create(("get_Name", _ => "EURUSD"));
            // The watchlist yields one symbol, and the new-order button uses it, as the factory's
            // recorded arguments below show.
            var item = Fake<IWatchlistSymbolItem>.Create(("TryGetSymbolModel", _ => symbol));
            var watchlist = Fake<ICurrentWatchlistSymbolRepository>.Create(("get_Items", _ =>
                new RepositoryItemsCollection<IWatchlistSymbolWrapper>(new[] { Fake<IWatchlistSymbolWrapper>.Create(("get_WatchlistSymbolItem", _ => item)) })));
            // Create returns an uninitialized view model, and ordersFake records the arguments
            // each call received.
            var orders = Fake<ICreateOrderViewModelFactory>.Create(out var ordersFake, ("Create", _ => Empty<CreateOrderViewModel>()));
            // Empty<CreateNewAlertViewModel> is passed as a method group, so the buttons get a
            // factory that makes a new blank alert view model on each call.
            var buttons = new TradeAppButtons(navigation, watchlist, orders, new HistoryFilterSettingsStorage(), Empty<CreateNewAlertViewModel>);
            // The assertions below show which index is which: 1 is positions, 2 is orders, 3 is
            // history and 4 is price alerts.
            var app = new TradeAppViewModel(Empty<WatchlistTabViewModel>(), Empty<MainPositionsTabViewModel>(), Empty<MainOrdersTabViewModel>(),
                Empty<MainHistoryTabViewModel>(), Empty<MainPriceAlertsTabViewModel>(), Empty<TransactionsTabViewModel>(), Empty<BonusesTabViewModel>(), null, buttons);
            var backStack = new UIThreadBackStack();
            var fab = new ActionButtonViewModel(backStack);
            var bar = ActionBarTests.Bar(backStack);
            IToolbarItemViewModel[] BarButtons() => bar.TopRightButtonsViewModel.TabToolbarItemViewModelUIThreadCollection.Cast<IToolbarItemViewModel>().ToArray();
            var tabs = app.TabViewModelCollection;

            // With the trade app alone on the stack and its initial tab selected, neither the
            // action button nor any bar button shows.
            backStack.Update(new IBackStackItem[] { new BackStackItem("1", app) });
            Assert.False(fab.IsVisible);
            Assert.Empty(BarButtons());

            app.SelectedTabViewModel = tabs[1];
            // On the positions tab the action button is visible, shows sell-market and is
            // captioned New order.
            Assert.Equal((true, ActionButtonType.SellMarket, "New order"), (fab.IsVisible, fab.ButtonType.Value, fab.Caption));
            fab.Command.Execute();
            // The tap asks the factory for a market sell order on the watchlist's symbol.
            Assert.Equal(new object[] { symbol, TradeSide.Sell, NewOrderKind.Market }, ordersFake.Calls.Single(c => c.Name == "Create").Args);

            app.SelectedTabViewModel = tabs[2];
            Assert.Equal(ActionButtonType.SellLimit, fab.ButtonType);
            fab.Command.Execute();
            // On the orders tab the same factory is used, with the limit kind as its third
            // argument.
            Assert.Equal(NewOrderKind.Limit, ordersFake.Calls.Last(c => c.Name == "Create").Args[2]);

            app.SelectedTabViewModel = tabs[3];
            // On the history tab the button is a context menu, and its tap navigates to a history
            // filter.
            Assert.Equal(ActionButtonType.ContextMenu, fab.ButtonType);
            fab.Command.Execute();
            Assert.IsType<HistoryFilterViewModel>(navigation.Navigated.Last());

            app.SelectedTabViewModel = tabs[4];
            // On the price alerts tab there is no floating button; instead a single Alerts button
            // in the bar opens a new alert screen.
            Assert.False(fab.IsVisible);
            var alerts = Assert.Single(BarButtons());
            Assert.Equal(TabToolbarItemKind.Alerts, alerts.Kind);
            alerts.Command.Execute();
            Assert.IsType<CreateNewAlertViewModel>(navigation.Navigated.Last());

            // Another page over the trade app hides the bar buttons, and changing tab while the
            // app is covered does not bring the action button back.
            backStack.Update(new IBackStackItem[] { new BackStackItem("1", app), new BackStackItem("2", new object()) });
            Assert.Empty(BarButtons());
            app.SelectedTabViewModel = tabs[1];
            Assert.False(fab.IsVisible);
        }
    }
}
