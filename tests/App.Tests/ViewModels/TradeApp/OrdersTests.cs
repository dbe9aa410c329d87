/*
 * Builds the main and per-symbol pending-order tabs over an in-memory order collection that the
 * repository fake exposes. It checks that rows follow the collection, that cancel-all goes to the
 * cancel service, and that each row cancels or modifies its own order. All rows come from one
 * OrderViewModelFactory that shares the command factory, command service, navigation and
 * modify-screen factory fakes. Actions taken on a row therefore show up as calls on those fakes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Services.Navigation;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class OrdersTests
    {
        private readonly RepositoryItemsCollection<IOrder> _orders = new RepositoryItemsCollection<IOrder>();
        private readonly IPendingOrderRepository _repository;
        private readonly ICancelPendingOrdersService _cancelService = Fake.Of<ICancelPendingOrdersService>();
        private readonly ITradeCommandFactory _factory = CommandFactory();
        private readonly ITradingCommandService _service = Fake.Of<ITradingCommandService>();
        private readonly INavigationService _navigation = Fake.Of<INavigationService>();
        private readonly IModifyPendingOrderViewModelFactory _modifyFactory = Fake.Of<IModifyPendingOrderViewModelFactory>();
        private readonly OrderViewModelFactory _rows;

        /// <summary>
        /// Field initializers run before the constructor body, so _orders already exists when the
        /// repository fake receives it as Items.
        /// </summary>
        public OrdersTests()
        {
            _repository = Fake.Of<IPendingOrderRepository>(("Items", _orders));
            _rows = new OrderViewModelFactory(_factory, _service, _navigation, _modifyFactory,
                Fake.Of<ISymbolStatusOptimizedValueSourceFactory>(("Create", Fake.Of<IValueSourcePerDependency<ISymbolStatus>>())));
        }

        /// <summary>
        /// Every order is a buy limit of volume 20000 at a lot size of 100000; only the id and
        /// symbol differ.
        /// </summary>
        private static IOrder Order(long id, string symbol) => Fake.Of<IOrder>(("Id", id), ("SymbolName", symbol), ("Symbol", Symbol(symbol)),
            ("TradeSide", TradeSide.Buy), ("OrderType", OrderType.Limit), ("CurrentSize", Common.Domain.Sizes.Size.FromVolume(20000, 100000)));

        [Fact]
        public void The_orders_tab_follows_the_pending_order_repository_and_cancels_all()
        {
            // The first order exists before the tab is built and the second arrives afterwards, so
            // both the initial load and later additions are covered.
            var first = Order(1, "EURUSD");
            _orders.Add(first);
            var tab = new MainOrdersTabViewModel(_repository, _cancelService, _rows, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            var second = Order(2, "GBPUSD");
            _orders.Add(second);

            Assert.Equal(new[] { first, second }, tab.Items.Select(i => i.Order));
            // The size is shown as the volume, 20000, not in lots.
            Assert.Equal("20,000", tab.Items[0].FormattedSize.Value);
            Assert.True(tab.IsCancelAllVisible);

            tab.CancelAllCommand.Execute();
            Assert.Contains(Fake.Get(_cancelService).Calls, c => c.Name == "CancelAll");

            // Removing every order empties the tab, which hides cancel-all and disables its
            // command.
            _orders.Remove(first);
            _orders.Remove(second);
            Assert.Empty(tab.Items);
            Assert.False(tab.IsCancelAllVisible);
            Assert.False(tab.CancelAllCommand.CanExecute());
        }

        [Fact]
        public void The_symbol_tab_shows_and_cancels_only_its_symbols_orders()
        {
            var eur = Order(1, "EURUSD");
            _orders.AddRange(new[] { eur, Order(2, "GBPUSD") });
            // The symbol tab is built for EURUSD and keeps only the orders with that symbol.
            var tab = new SymbolOrdersTabViewModelFactory(_repository, _cancelService, _rows, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()).Create(Symbol("EURUSD"));

            Assert.Equal(new[] { eur }, tab.Items.Select(i => i.Order));

            tab.CancelAllCommand.Execute();
            // Its cancel-all passes only its own orders to Cancel and never calls CancelAll, so
            // other symbols' orders are left alone.
            var cancelled = (IEnumerable<IOrder>)LastCall(_cancelService, "Cancel")[0];
            Assert.Equal(new[] { eur }, cancelled);
            Assert.DoesNotContain(Fake.Get(_cancelService).Calls, c => c.Name == "CancelAll");
        }

        [Fact]
        public void Cancel_all_waits_while_the_cancel_service_is_busy()
        {
            _orders.Add(Order(1, "EURUSD"));
            var tab = new MainOrdersTabViewModel(_repository, _cancelService, _rows, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            // The busy answer is set after the tab is built, so only the IsBusyChanged event can
            // make the command notice it.
            Fake.Get(_cancelService).Answers["IsBusy"] = _ => true;
            var changed = 0;
            tab.CancelAllCommand.CanExecuteChanged += (s, e) => changed++;

            Fake.Get(_cancelService).Raise("IsBusyChanged");

            // The event must raise CanExecuteChanged exactly once.
            Assert.Equal(1, changed);
            Assert.False(tab.CancelAllCommand.CanExecute());
        }

        [Fact]
        public void An_order_row_cancels_its_order_and_opens_the_modify_screen()
        {
            var order = Order(7, "EURUSD");
            _orders.Add(order);
            var row = new MainOrdersTabViewModel(_repository, _cancelService, _rows, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()).Items.Single();

            // The double-tap cancel builds a cancel command for the row's order and sends it to
            // the service.
            row.CancelOrderDoubleTapCommand.Execute();
            Assert.Same(order, LastCall(_factory, "CancelOrderCommand")[0]);
            Assert.NotNull(LastCall(_service, "ExecuteCommandWithNotification")[0]);

            // Modifying hands the row's order to the modify-screen factory and then navigates.
            row.ModifyPendingOrderCommand.Execute();
            Assert.Same(order, LastCall(_modifyFactory, "Create")[0]);
            Assert.Contains(Fake.Get(_navigation).Calls, c => c.Name == "Navigate");
            // The row combines the order's side and type into a single value.
            Assert.Equal(new TradeSideAndOrderType(TradeSide.Buy, OrderType.Limit), row.TradeSideAndOrderType);
        }
    }
}
