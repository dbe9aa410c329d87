/*
 * Drives the market, limit, stop and wrapped new-order tab view models the way a user would, by
 * setting side, size, protections, entry price and expiry, then reads back what reached the fake
 * command factory, command service and navigation. Each tab is built by the shared Services helper
 * over the same three fakes. A placed order can therefore be traced from the tab, through the
 * factory call, to the notified execution and the closing navigation. LastCall returns the
 * argument array of the last call recorded under a name, and that is how the sent parameters are
 * read. Quotes, lot limits and minimum protection distances come from the Symbol fake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Time;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.Navigation;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class CreateOrderTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so these fakes and their recorded calls
        /// start empty in each test.
        /// </summary>
        private readonly ITradeCommandFactory _factory = CommandFactory();
        private readonly ITradingCommandService _service = Fake.Of<ITradingCommandService>();
        private readonly INavigationService _navigation = Fake.Of<INavigationService>();

        [Fact]
        public void Placing_a_market_order_sends_the_command_with_the_chosen_side_volume_and_protections_and_closes_the_screen()
        {
            var tab = new NewMarketOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation));
            tab.TradeSide = TradeSide.Sell;
            // A value of 0.5 lots at a lot size of 100000 gives a volume of 50000, which is the
            // size the assertion below expects.
            tab.SizeViewModel.SizeValuesViewModel.Value = 0.5m;
            tab.StopLossViewModel.IsEnabled = true;
            tab.StopLossViewModel.PipsValue = 20;
            tab.TakeProfitViewModel.IsEnabled = true;
            tab.TakeProfitViewModel.PipsValue = 30;

            // Sell, a valid size and two protections above the symbol's minimum distance leave the
            // command executable.
            Assert.True(tab.PlaceOrderCommand.CanExecute());
            tab.PlaceOrderCommand.Execute();

            // The parameter is the first argument of the factory's last market order call. The
            // service must then receive a market order command, and the screen must go back.
            var parameter = (MarketOrderParameter)LastCall(_factory, "CreateMarketOrderCommand")[0];
            Assert.Equal(TradeSide.Sell, parameter.TradeSide);
            Assert.Equal(Size.FromVolume(50000m, 100000m), parameter.Size);
            Assert.Equal(20m, parameter.StopLoss.Pips);
            Assert.Equal(30m, parameter.TakeProfitProtection);
            Assert.Equal("orderWindow", parameter.MethodName);
            Assert.IsAssignableFrom<IMarketOrderCommand>(LastCall(_service, "ExecuteCommandWithNotification")[0]);
            Assert.Contains(Fake.Get(_navigation).Calls, c => c.Name == "GoBack");
        }

        [Fact]
        public void The_tab_subscribes_the_quotes_of_its_symbol_and_of_the_one_chosen_in_its_place()
        {
            // Each subscription request records the single symbol it asked for and gets back a new
            // fake subscription, so each symbol's unsubscribe can be checked on its own.
            var subscriptions = new List<(string Symbol, Common.Domain.Symbols.Quotes.ISubscription Subscription)>();
            var quotes = Fake.Of<Common.Domain.Symbols.Quotes.ISpotQuoteSubscriptionManager>();
            Fake.Get(quotes).Answers["SubscribeToSymbols"] = a =>
            {
                subscriptions.Add((((IEnumerable<Common.Domain.Symbols.ISymbol>)a[0]).Single().Name, Fake.Of<Common.Domain.Symbols.Quotes.ISubscription>()));
                return subscriptions[^1].Subscription;
            };
            var main = Fake.Of<Core.Framework.Extension.Threading.IMainThreadDispatcher>();
            // The main-thread dispatcher runs the action at once and returns a completed task, so
            // subscription work happens synchronously inside the property setters.
            Fake.Get(main).Answers["ExecuteAsync"] = a => { ((Action)a[0])(); return System.Threading.Tasks.Task.CompletedTask; };
            var tab = new NewMarketOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation, main, quotes));

            // Choosing another symbol must subscribe its quotes too. Disposing the tab must then
            // unsubscribe both subscriptions, which were recorded in the order EURUSD, then
            // XAUUSD.
            tab.SymbolSelectorViewModel.SelectedSymbol = new Mobile.ViewModels.Controls.SymbolSelector.SymbolSelectorItemViewModel(Symbol("XAUUSD"), null);
            tab.Dispose();

            Assert.Equal(new[] { "EURUSD", "XAUUSD" }, subscriptions.Select(s => s.Symbol));
            Assert.All(subscriptions, s => Assert.Contains(Fake.Get(s.Subscription).Calls, c => c.Name == "Unsubscribe"));
        }

        [Fact]
        public void A_market_order_without_protections_and_with_the_range_on_is_a_market_range_order()
        {
            // Neither protection is enabled, so turning the range on turns the order into a market
            // range order.
            var tab = new NewMarketOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation));
            tab.MarketRangeViewModel.IsEnabled = true;
            tab.MarketRangeViewModel.Value = 500; // kept within the range's maximum

            tab.PlaceOrderCommand.Execute();

            // The entered range of 500 arrives as a slippage of 100 pips, so the value is not
            // passed through as typed. With no protection enabled, both protection fields stay
            // null.
            var parameter = (MarketRangeOrderParameter)LastCall(_factory, "CreateMarketRangeOrderCommand")[0];
            Assert.Equal(100m, parameter.SlippageInPips);
            Assert.Null(parameter.StopLoss);
            Assert.Null(parameter.TakeProfitProtection);
            Assert.Equal(Size.FromVolume(1000m, 100000m), parameter.Size); // starts at the minimum lot
        }

        /// <summary>
        /// The tab starts at the minimum of 0.01 lots, which is volume 1000 over a lot size of
        /// 100000. Every refused size must both disable placing and set the size error, so these
        /// two checks must always agree.
        /// </summary>
        [Theory]
        [InlineData(0.005, false)] // below the minimum
        [InlineData(100.5, false)] // above the maximum
        [InlineData(0.015, false)] // off the step
        [InlineData(2.37, true)]
        public void The_size_must_keep_to_the_symbols_lot_constraints(decimal lots, bool canPlace)
        {
            var tab = new NewMarketOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation));
            tab.SizeViewModel.SizeValuesViewModel.Value = lots;

            Assert.Equal(canPlace, tab.PlaceOrderCommand.CanExecute());
            Assert.Equal(canPlace, tab.SizeViewModel.SizeValuesViewModel.Error == null);
        }

        [Fact]
        public void Sell_is_refused_where_short_selling_is_disabled()
        {
            // With short selling off, a request for Sell is refused: the side stays Buy, the sell
            // button is disabled and an info message is set.
            var tab = new NewMarketOrderTabViewModel(Symbol(shortSelling: false), Services(_factory, _service, _navigation));
            tab.TradeSide = TradeSide.Sell;

            Assert.False(tab.IsSellEnabled);
            Assert.Equal(TradeSide.Buy, tab.TradeSide);
            Assert.NotNull(tab.TabInfoMessage);
        }

        [Fact]
        public void Protection_prices_lie_on_the_profit_and_loss_sides_of_the_entry_price()
        {
            // Ten pips on this quote is 0.00100. A buy is measured from the ask, 1.10020, and a
            // sell from the bid, 1.10000.
            var tab = new NewMarketOrderTabViewModel(Symbol(bid: 1.10000m, ask: 1.10020m), Services(_factory, _service, _navigation));
            tab.TakeProfitViewModel.IsEnabled = true;
            tab.TakeProfitViewModel.PipsValue = 10;
            tab.StopLossViewModel.IsEnabled = true;
            tab.StopLossViewModel.PipsValue = 10;

            Assert.Equal(1.10120m, tab.TakeProfitViewModel.EstimatedPrice); // buy: ask + 10 pips
            // The buy stop loss sits the same distance below the ask: 1.10020 - 0.00100 = 1.09920.
            Assert.Equal(1.09920m, tab.StopLossViewModel.EstimatedPrice);

            // Changing only the side recalculates both estimated prices from the other side of the
            // quote.
            tab.TradeSide = TradeSide.Sell;
            Assert.Equal(1.09900m, tab.TakeProfitViewModel.EstimatedPrice); // sell: bid - 10 pips
            // The sell stop loss lies above the bid: 1.10000 + 0.00100 = 1.10100.
            Assert.Equal(1.10100m, tab.StopLossViewModel.EstimatedPrice);
        }

        [Fact]
        public void Switching_a_protection_on_starts_it_at_the_symbols_minimum_distance()
        {
            var tab = new NewMarketOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation));
            // Enabling a protection starts its distance at the symbol's minimum of 5 pips, not at
            // zero, so a freshly enabled protection is already valid.
            tab.StopLossViewModel.IsEnabled = true;

            Assert.Equal(5m, tab.StopLossViewModel.PipsValue);
        }

        [Fact]
        public void A_protection_closer_than_the_symbols_minimum_distance_cannot_be_sent()
        {
            var tab = new NewMarketOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation));
            tab.TakeProfitViewModel.IsEnabled = true;
            tab.TakeProfitViewModel.PipsValue = 3; // the minimum is 5

            // The error is kept under the PipsValue key of the take profit's error table and
            // blocks placing. Switching the protection off removes it from validation, so placing
            // is allowed again.
            Assert.NotNull(tab.TakeProfitViewModel.Errors["PipsValue"]);
            Assert.False(tab.PlaceOrderCommand.CanExecute());

            tab.TakeProfitViewModel.IsEnabled = false;
            Assert.True(tab.PlaceOrderCommand.CanExecute());
        }

        [Fact]
        public void A_trailing_stop_loss_uses_the_default_trigger()
        {
            var tab = new NewMarketOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation));
            tab.StopLossViewModel.IsEnabled = true;
            // The user picks the Opposite trigger first. Once trailing is on, the stop loss that
            // is sent still carries the Trade trigger, so trailing overrides that choice.
            tab.StopLossViewModel.SelectedTriggerMethod = TriggerMethodOptions.Of(OrderTriggerMethod.Opposite);
            tab.StopLossViewModel.IsTrailingStopLoss = true;

            tab.PlaceOrderCommand.Execute();

            var stopLoss = ((MarketOrderParameter)LastCall(_factory, "CreateMarketOrderCommand")[0]).StopLoss;
            Assert.True(stopLoss.IsTrailing);
            Assert.Equal(OrderTriggerMethod.Trade, stopLoss.TriggerMethod);
        }

        [Fact]
        public void A_limit_order_is_sent_with_its_entry_price_expiry_and_comment()
        {
            // The time fake fixes the server's current UTC time. Enabling expiry without picking a
            // date gives a time one day later, and argument 5 must hold that value.
            var time = Fake.Of<ITimeService>(("ServerUtcNow", (DateTime?)new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc)));
            var tab = new NewLimitPendingOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation), time);
            tab.EntryPriceViewModel.Price = 1.09500m;
            tab.ExpiryViewModel.IsEnabled = true;
            tab.Comment = "dip";
            tab.TakeProfitViewModel.IsEnabled = true;
            tab.TakeProfitViewModel.PipsValue = 40;

            tab.PlaceOrderCommand.Execute();

            // Arguments are read by position: 3 is the entry price, 4 the side (which defaults to
            // Buy), 5 the expiry, 7 the comment and 9 the take profit, sent as a relative 40 pips.
            // Exactly one execution may reach the service.
            var args = LastCall(_factory, "CreateLimitPendingOrderCommand");
            Assert.Equal(1.09500m, args[3]);
            Assert.Equal(TradeSide.Buy, args[4]);
            Assert.Equal(new DateTime(2026, 12, 15, 10, 0, 0), args[5]);
            Assert.Equal("dip", args[7]);
            Assert.Null(args[8]);
            Assert.Equal(TakeProfitProtection.FromRelativeTakeProfit(40), args[9]);
            Assert.Equal(1, Fake.Get(_service).Calls.Count(c => c.Name == "ExecuteCommandWithNotification"));
        }

        [Theory]
        [InlineData(TradeSide.Buy, 1.10100, false)] // a buy limit above the ask would fill at once
        [InlineData(TradeSide.Buy, 1.09900, true)]
        [InlineData(TradeSide.Sell, 1.09900, false)]
        [InlineData(TradeSide.Sell, 1.10100, true)]
        public void A_limit_orders_entry_price_must_be_better_than_the_market(TradeSide side, decimal price, bool canPlace)
        {
            // A null time service is enough where expiry is never enabled. The two prices lie on
            // either side of the default quote, so each side has one case on the wrong side, which
            // fails with a Price error, and one case that passes.
            var tab = new NewLimitPendingOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation), null);
            tab.TradeSide = side;
            tab.EntryPriceViewModel.Price = price;

            Assert.Equal(canPlace, tab.PlaceOrderCommand.CanExecute());
            Assert.Equal(canPlace, tab.EntryPriceViewModel.Errors["Price"] == null);
        }

        [Theory]
        [InlineData(TradeSide.Buy, 1.10100, true)] // a buy stop waits above the ask
        [InlineData(TradeSide.Sell, 1.10100, false)]
        [InlineData(TradeSide.Sell, 1.09900, true)]
        public void A_stop_orders_entry_price_must_be_beyond_the_market(TradeSide side, decimal price, bool canPlace)
        {
            // A stop order mirrors a limit order: a buy stop waits above the market and a sell
            // stop below it. The sell at 1.10100 is therefore refused.
            var tab = new NewStopPendingOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation), null);
            tab.TradeSide = side;
            tab.EntryPriceViewModel.Price = price;

            Assert.Equal(canPlace, tab.PlaceOrderCommand.CanExecute());
        }

        [Fact]
        public void An_expiry_in_the_past_cannot_be_sent()
        {
            var time = Fake.Of<ITimeService>(("ServerUtcNow", (DateTime?)new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc)));
            var tab = new NewLimitPendingOrderTabViewModel(Symbol(), Services(_factory, _service, _navigation), time);
            tab.EntryPriceViewModel.Price = 1.09500m;
            tab.ExpiryViewModel.IsEnabled = true;
            // The chosen date is the day before the server's current date, so the expiry error is
            // set and placing is blocked.
            tab.ExpiryViewModel.Date = new DateTime(2026, 12, 13);

            Assert.NotNull(tab.ExpiryViewModel.Error);
            Assert.False(tab.PlaceOrderCommand.CanExecute());
        }

        [Fact]
        public void A_wrapped_tab_is_built_off_the_UI_thread_and_places_its_order_through_the_tab_it_wraps()
        {
            // The wrapper reports its Title at once but builds the wrapped tab in the background.
            // Initialization is waited on for up to five seconds before any forwarded property is
            // used.
            var wrapper = new NewLimitPendingOrderTabWrapperViewModel(Symbol(), Services(_factory, _service, _navigation), null);
            Assert.Equal("Limit", wrapper.Title); // the tab strip reads it before the tab is built
            Assert.True(wrapper.Initialization.Wait(5000));
            var changed = new List<string>();
            // The handler is attached only after initialization, so it records only the changes
            // forwarded from the wrapped tab after that point.
            wrapper.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            wrapper.TradeSide = TradeSide.Sell;
            wrapper.EntryPriceViewModel.Price = 1.10100m;
            wrapper.PlaceOrderCommand.Execute();

            Assert.Contains(nameof(wrapper.TradeSide), changed);
            var args = LastCall(_factory, "CreateLimitPendingOrderCommand");
            // The side and price set through the wrapper must be the ones that the inner tab sends
            // to the factory.
            Assert.Equal((1.10100m, TradeSide.Sell), ((decimal)args[3], (TradeSide)args[4]));
        }
    }
}
