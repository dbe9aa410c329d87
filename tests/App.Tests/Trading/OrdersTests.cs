/*
 * Exercises orders, positions, history, trade statistics, review prompts and price alerts through
 * the app's own classes, taken from the HubClient container, against a hub that quotes prices and
 * executes trades. InitializeAsync signs in and waits for the position and pending-order
 * repositories to load. Every later read of app state goes through OnMain, on the app's main
 * thread. Execute creates each command on that thread and resolves once the command's Done or
 * Error event fires. Tests move prices with the hub's MovePrice and then poll with Until until the
 * app shows the effect. TradingRulesTests checks the profit calculations and the history filter
 * storage on their own, with no server.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using App.Tests.ViewModels.TradeApp;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.PopupNotifications;
using Common.Domain.PromptReview;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trade.History;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Deals;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.Trading.TradingQueue;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Common.Domain.TradeStatistics;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Dialogs.PromptReview;
using Mobile.ViewModels.Services.Navigation;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Trading
{
    /// <summary>
    /// Orders, positions, history and price alerts through the app's own classes (as its container joins them), against the
    /// hub stand-in, which also stands for the trading server: ann signs in and trades EURUSD on a USD account of 1:100.
    /// </summary>
    public class OrdersTests : IAsyncLifetime
    {
        /// <summary>
        /// The id the hub's Quote and MovePrice take for EURUSD, the symbol that Symbol() looks up
        /// by name in the app.
        /// </summary>
        private const long EurUsd = 1;
        private readonly HubClient _client = new HubClient();
        /// <summary>
        /// Kept so tests can read the balance on the hub's side.
        /// </summary>
        private readonly HubServer.TraderAccount _account;

        /// <summary>
        /// The user and the account must exist on the hub before InitializeAsync signs in.
        /// </summary>
        public OrdersTests()
        {
            _client.Hub.AddUser("ann@example.com", "secret");
            _account = _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        /// <summary>
        /// The repositories are resolved before sign-in, and the test waits until both report
        /// ready, so each test starts with loaded, empty lists.
        /// </summary>
        public async Task InitializeAsync()
        {
            Positions = Resolve<IPositionRepository>();
            Orders = Resolve<IPendingOrderRepository>();
            await _client.SignIn();
            await Until(() => OnMain(() => Positions.IsReady && Orders.IsReady));
        }

        public async Task DisposeAsync()
        {
            // The app's connections see the server go while their main thread still runs.
            _client.Hub.Dispose();
            await Task.Delay(500);
            // The client, and its main thread with it, goes only after that pause.
            _client.Dispose();
        }

        private T Resolve<T>() where T : class => _client.Resolve<T>();

        private IPositionRepository Positions { get; set; }

        private IPendingOrderRepository Orders { get; set; }

        /// <summary>
        /// Blocks the test thread until the read has run on the app's main thread, and returns the
        /// value it read.
        /// </summary>
        private T OnMain<T>(Func<T> read) => _client.OnMain(read);

        /// <summary>
        /// Posts the lookup to the main thread, and Wait only covers that posting;
        /// found.Task.Result then blocks the test thread until the lookup's Completed event gives
        /// the symbol model.
        /// </summary>
        private ISymbol Symbol(string name = "EURUSD")
        {
            var found = new TaskCompletionSource<ISymbol>();
            var symbols = Resolve<ISymbolRepository>();
            _client.Main.ExecuteAsync(() => symbols.GetSymbolModelByName(name, PublicCancellationToken.None).Completed += r => found.SetResult(r.SymbolModel)).Wait();
            return found.Task.Result;
        }

        /// <summary>Runs the command through the command service; its outcome once it has one.</summary>
        private async Task<ITradeCommand> Execute(Func<ITradeCommandFactory, ITradeCommand> create)
        {
            // Both Done and Error complete the source with the command itself, so callers inspect
            // its State and ErrorCode. TrySetResult makes any later event a no-op.
            var outcome = new TaskCompletionSource<ITradeCommand>();
            await _client.Main.ExecuteAsync(() =>
            {
                var command = create(_client.Resolve<ITradeCommandFactory>());
                command.Done += c => outcome.TrySetResult(c);
                command.Error += (c, _) => outcome.TrySetResult(c);
                _client.Resolve<ITradingCommandService>().ExecuteCommandWithNotification(command);
            });
            // If neither event fires within 10 seconds, WaitAsync throws a TimeoutException and
            // the test fails.
            return await outcome.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// Converts units into a Size using the symbol's lot size; for example, 10000 units of
        /// EURUSD.
        /// </summary>
        private Task<ITradeCommand> Market(ISymbol symbol, TradeSide side, decimal units) =>
            Execute(f => f.CreateMarketOrderCommand(new MarketOrderParameter(MethodNames.OrderWindow, side, symbol, Size.FromVolume(units, symbol.LotSize), VwapCalculationMode.LiveData)));

        /// <summary>
        /// Fails unless the order completes. The position can reach the repository after the
        /// command finishes, so the method polls until the command's PositionId appears there.
        /// </summary>
        private async Task<IPosition> Buy(ISymbol symbol, decimal units)
        {
            var command = (IMarketOrderCommand) await Market(symbol, TradeSide.Buy, units);
            Assert.Equal(TradeCommandState.Complete, command.State);
            await Until(() => OnMain(() => Positions.GetPositionById(command.PositionId)) != null);
            return OnMain(() => Positions.GetPositionById(command.PositionId));
        }

        [Fact]
        public async Task A_market_buy_fills_at_the_ask_and_its_position_profit_follows_the_bid()
        {
            var symbol = Symbol();
            // The ask is read before the buy, because a market buy fills at the ask.
            var ask = _client.Hub.Quote(EurUsd).Ask;

            var position = await Buy(symbol, 10000);

            Assert.Equal((decimal) ask, position.EntryPrice);
            // Raising the price by 0.0050 moves the estimated close price; the test waits until it
            // is more than 0.0040 above the entry.
            _client.Hub.MovePrice(EurUsd, ask + 0.0050);
            await Until(() => OnMain(() => position.EstimatedClosePrice) > position.EntryPrice + 0.0040m);
            var (close, profit) = OnMain(() => (position.EstimatedClosePrice.Value, position.Profits.GrossProfit));
            // On 10000 units of EURUSD in a USD account, profit is the price change times 10000;
            // for example, an entry of 1.0850 and a close of 1.0895 give 45.00.
            Assert.Equal(Math.Round((close - position.EntryPrice) * 10000, 2), profit);
            Assert.Equal(ProfitSign.Positive, OnMain(() => position.NetProfitSign));
        }

        [Fact]
        public async Task A_stop_loss_set_on_a_position_closes_it_when_the_bid_falls_through_it_and_the_loss_leaves_the_balance()
        {
            var symbol = Symbol();
            var position = await Buy(symbol, 10000);
            // The stop loss sits 0.0030 below the entry, on the losing side of a buy.
            var stopLoss = position.EntryPrice - 0.0030m;
            PositionClosedArgs closed = null;
            // Handlers attach on the main thread, where the repository raises its events; closed
            // is filled when the position closes.
            await _client.Main.ExecuteAsync(() => Positions.PositionClosed += args => closed = args);

            // The take profit is passed as null, so only the stop loss changes.
            var modify = await Execute(f => f.ModifyPositionCommand(position, AbsoluteStopLoss.TryCreateFrom(position, stopLoss), null));

            Assert.Equal(TradeCommandState.Complete, modify.State);
            // The stop must reach the position before the price moves, or the drop would not
            // trigger it.
            await Until(() => OnMain(() => position.StopLoss) == stopLoss);
            // Setting the price 0.0010 below the stop crosses it.
            _client.Hub.MovePrice(EurUsd, (double) stopLoss - 0.0010);
            await Until(() => closed != null);
            Assert.Equal(PositionCloseReason.StopLoss, closed.CloseReason);
            Assert.Empty(OnMain(() => Positions.Positions.ToList()));
            // The hub keeps the balance in hundredths, as the history test shows: 10000.00 USD is
            // 1000000, so any realised loss leaves it below that.
            Assert.True(_account.Balance < 1000000);
        }

        [Fact]
        public async Task A_sell_limit_waits_above_the_market_until_cancelled_and_one_left_fills_when_the_bid_reaches_it()
        {
            var symbol = Symbol();
            // A sell limit 0.0020 above the bid waits on the correct side. The local function
            // sends the same order each time it is called.
            var price = (decimal) _client.Hub.Quote(EurUsd).Bid + 0.0020m;
            Task<ITradeCommand> SellLimit() => Execute(f => f.CreateLimitPendingOrderCommand(MethodNames.OrderWindow, symbol, Size.FromVolume(5000, symbol.LotSize), price, TradeSide.Sell));

            await SellLimit();
            // Single also checks that exactly one pending order exists.
            var order = OnMain(() => Orders.Items.Single());
            Assert.Equal(price, order.EntryPrice);
            var cancel = await Execute(f => f.CancelOrderCommand(order));
            Assert.Equal(TradeCommandState.Complete, cancel.State);
            // The order can leave the repository after the cancel command completes, so the test
            // polls.
            await Until(() => OnMain(() => Orders.Items.Count) == 0);

            await SellLimit();
            // Once the price rises 0.0010 past the limit, the order fills and becomes a sell
            // position at exactly the limit price.
            _client.Hub.MovePrice(EurUsd, (double) price + 0.0010);
            await Until(() => OnMain(() => Orders.Items.Count) == 0 && OnMain(() => Positions.Positions.Count) == 1);
            var position = OnMain(() => Positions.Positions.Single());
            Assert.Equal(TradeSide.Sell, position.TradeSide);
            Assert.Equal(price, position.EntryPrice);
        }

        [Fact]
        public async Task The_overviews_trade_statistics_card_counts_the_accounts_closed_trades_on_the_symbol_and_another_symbol_shows_zeros()
        {
            var symbol = Symbol();
            var won = await Buy(symbol, 10000);
            // The first buy is closed after a rise of 0.0030 and the second after a drop of
            // 0.0010, so the symbol has one winning and one losing trade.
            _client.Hub.MovePrice(EurUsd, (double) won.EntryPrice + 0.0030);
            await Execute(f => f.ClosePositionCommand(new ClosePositionParameter(MethodNames.OrderWindow, won)));
            var lost = await Buy(symbol, 10000);
            _client.Hub.MovePrice(EurUsd, (double) lost.EntryPrice - 0.0010);
            await Execute(f => f.ClosePositionCommand(new ClosePositionParameter(MethodNames.OrderWindow, lost)));
            var deals = Resolve<ILightDealRepository>();
            await Until(() => OnMain(() => deals.Items.Count) == 2);
            // The expected net profit is the sum of both deals' gross profits.
            var net = OnMain(() => deals.Items.Sum(d => d.GrossProfit));

            // Cards are built on the main thread and fill their rows later, so the test waits
            // until Items is not empty.
            SymbolOverviewTradeStatisticsCardViewModel Card(ISymbol s) =>
                OnMain(() => new SymbolOverviewTradeStatisticsCardViewModel(s, Resolve<ITradeStatisticsRepository>(), Resolve<IUIThreadDispatcher>()));
            // Returns the All column of the row with that name, and throws unless exactly one row
            // has it.
            string Row(SymbolOverviewTradeStatisticsCardViewModel card, string name) => card.Items.Single(i => i.Name == name).All;
            var card = Card(symbol);
            await Until(() => card.Items.Count > 0);
            // The net profit uses the same N2 formatting as the card, for example 23.50.
            Assert.Equal(("1", "1", net.ToString("N2")), (Row(card, "Winning trades"), Row(card, "Losing trades"), Row(card, "Net profit")));

            // XAUUSD has no closed trades on this account, so its counts and net profit are zero.
            var gold = Card(Symbol("XAUUSD"));
            await Until(() => gold.Items.Count > 0);
            Assert.Equal(("0", "0.00"), (Row(gold, "Winning trades"), Row(gold, "Net profit")));
        }

        [Fact]
        public async Task A_closed_position_is_in_the_history_with_its_profit_and_the_balance_moves_by_it()
        {
            var symbol = Symbol();
            var position = await Buy(symbol, 10000);
            // The price moves 0.0025 above the entry before the close.
            _client.Hub.MovePrice(EurUsd, (double) position.EntryPrice + 0.0025);
            var deals = Resolve<ILightDealRepository>();

            var close = await Execute(f => f.ClosePositionCommand(new ClosePositionParameter(MethodNames.OrderWindow, position)));

            Assert.Equal(TradeCommandState.Complete, close.State);
            await Until(() => OnMain(() => deals.Items.Count) == 1);
            var deal = OnMain(() => deals.Items.Single());
            Assert.Equal(position.Id, deal.PositionId);
            Assert.Equal(position.EntryPrice, deal.EntryPrice);
            var closePrice = deal.ExecutionPrice.Value;
            // Gross profit is (close − entry) × 10000, rounded to two decimals.
            Assert.Equal(Math.Round((closePrice - position.EntryPrice) * 10000, 2), deal.GrossProfit);
            // The balance is kept in hundredths, so a gross profit of 24.80 gives 1000000 + 2480 =
            // 1002480.
            Assert.Equal(1000000 + (long) (deal.GrossProfit * 100), _account.Balance);
        }

        [Fact]
        public async Task A_closed_deals_page_shows_its_opening_size_as_filled_less_closed_and_the_channel_its_close_was_sent_with()
        {
            // The position is fully closed, so the whole filled size of 10000 has been closed.
            var position = await Buy(Symbol(), 10000);
            var deals = Resolve<ILightDealRepository>();
            await Execute(f => f.ClosePositionCommand(new ClosePositionParameter(MethodNames.OrderWindow, position)));
            await Until(() => OnMain(() => deals.Items.Count) == 1);

            var deal = OnMain(() => deals.Items.Single());
            var (volume, info) = (new Mobile.ViewModels.DealDetails.Volume.DealDetailsVolumeCardViewModel(deal),
                new Mobile.ViewModels.DealDetails.Info.DealDetailsInfoCardViewModel(deal, new PositionImpactLocalizationService(), _ => false, _ => { }));
            // The opening size is 10000 filled minus 10000 closed, which is 0. The close was sent
            // from the order window, and the card shows Mobile as its channel.
            Assert.Equal(("10000", "0", "Mobile", true), (volume.FilledSizeValue, volume.OpeningSizeValue, info.Channel, info.IsChannelVisible));
        }

        [Fact]
        public async Task A_position_closed_with_at_least_the_builds_review_profit_in_usd_opens_the_review_prompt_and_it_is_not_shown_again()
        {
            // Navigation is recorded rather than shown, and the build configuration's
            // PromptReviewProfit getter returns 30.
            var navigation = new RecordingNavigationService();
            var build = Fake<IBuildConfiguration>.Create(("get_PromptReviewProfit", _ => 30));
            var shown = Resolve<IPromptReviewPersistenceService>();
            var deals = Resolve<ILightDealRepository>();
            // The service is created and not kept; the test sees its work only through the
            // recorded navigation and the persistence service.
            OnMain(() => new PromptReviewService(build, deals, shown, Resolve<IFactory<IFluidOnBoardingDepositToUsdExchangerDecorator>>(), navigation,
                p => new PromptReviewViewModel(p, build, shown, null, navigation)));
            var symbol = Symbol();
            // Buys 10000 units, moves the price by move from the entry, closes the position, and
            // waits for the given number of closed deals.
            async Task CloseAfter(double move, int closedDeals)
            {
                var position = await Buy(symbol, 10000);
                _client.Hub.MovePrice(EurUsd, (double) position.EntryPrice + move);
                await Execute(f => f.ClosePositionCommand(new ClosePositionParameter(MethodNames.OrderWindow, position)));
                await Until(() => OnMain(() => deals.Items.Count) == closedDeals);
            }

            // A move of 0.0005 on 10000 units earns at most 5 USD, below 30, so no prompt is
            // shown.
            await CloseAfter(0.0005, 1);
            Assert.Empty(navigation.Navigated);
            // A move of 0.0080 can earn up to 80 USD, which reaches 30, so the prompt is shown.
            await CloseAfter(0.0080, 2);
            var prompt = Assert.IsType<PromptReviewViewModel>(Assert.Single(navigation.Navigated));
            // The prompt's text carries the best net profit among the closed deals, formatted with
            // N2.
            Assert.Contains(OnMain(() => deals.Items.Max(d => d.NetProfit)).ToString("N2"), prompt.Description);
            Assert.NotNull(shown.LastPromptReviewDialogShown);
            // Another close of the same size opens nothing, because the persistence service has
            // recorded that the prompt was shown.
            await CloseAfter(0.0080, 3);
            Assert.Single(navigation.Navigated);
        }

        [Fact]
        public async Task An_order_without_a_size_is_refused_before_it_is_sent()
        {
            var symbol = Symbol();

            // A size of zero ends in the Error state with TradeBadVolume, and no position is
            // opened.
            var command = await Market(symbol, TradeSide.Buy, 0);

            Assert.Equal(TradeCommandState.Error, command.State);
            Assert.Equal(ErrorCode.TradeBadVolume, command.ErrorCode);
            Assert.Empty(OnMain(() => Positions.Positions.ToList()));
        }

        [Fact]
        public async Task The_server_refuses_a_limit_on_the_wrong_side_and_protections_on_the_wrong_side()
        {
            var symbol = Symbol();
            var ask = (decimal) _client.Hub.Quote(EurUsd).Ask;

            // A buy limit 0.0050 above the ask sits on the wrong side of the market.
            var limit = await Execute(f => f.CreateLimitPendingOrderCommand(MethodNames.OrderWindow, symbol, Size.FromVolume(1000, symbol.LotSize), ask + 0.0050m, TradeSide.Buy));
            // This buy limit is on the correct side, but its stop loss at the ask is above its
            // entry.
            var stops = await Execute(f => f.CreateLimitPendingOrderCommand(MethodNames.OrderWindow, symbol, Size.FromVolume(1000, symbol.LotSize), ask - 0.0050m, TradeSide.Buy,
                stopLoss: new AbsoluteStopLoss(ask, OrderTriggerMethod.Trade, false, false)));

            Assert.Equal(ErrorCode.TradeBadStops, limit.ErrorCode);
            Assert.Equal(ErrorCode.TradeBadStops, stops.ErrorCode);
            Assert.Empty(OnMain(() => Orders.Items.ToList()));
        }

        [Fact]
        public async Task An_order_the_money_does_not_cover_is_rejected_by_an_ORDER_REJECTED_event_that_the_notification_tells()
        {
            // Waiting for loading to finish before attaching the handler keeps loaded history
            // items out of the received source.
            var blotter = Resolve<BlotterItemRepository>();
            await Until(() => OnMain(() => blotter.IsReady && !blotter.IsLoading));
            var received = new TaskCompletionSource<IBlotterItem>();
            // The handler attaches on the main thread, and OnMain needs a value, so the lambda
            // returns 0.
            OnMain(() => { blotter.Received += item => received.TrySetResult(item); return 0; });

            // With 1:100 leverage, 90000000 units still need on the order of 900000 in margin, far
            // more than the 10000 balance.
            var order = await Market(Symbol(), TradeSide.Buy, 90000000);

            Assert.Equal((TradeCommandState.Rejected, ErrorCode.TradeNoMoney), (order.State, order.ErrorCode));
            var rejected = Assert.IsAssignableFrom<IOrderRejectedBlotterItem>(await received.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            // Describe gives the caption and description of the popup for the rejected item.
            var notification = TradingEventsPopupNotifier.Describe(rejected).Value;
            Assert.Equal(("Order rejected", "EURUSD: NOT_ENOUGH_MONEY"), (notification.Caption, notification.Description));
            Assert.Empty(OnMain(() => Positions.Positions.ToList()));
        }

        [Fact]
        public async Task Close_filtered_closes_only_the_positions_its_boxes_keep()
        {
            var symbol = Symbol();
            // One buy of 1000 units and one sell of 2000 units.
            await Buy(symbol, 1000);
            await Market(symbol, TradeSide.Sell, 2000);
            await Until(() => OnMain(() => Positions.Positions.Count) == 2);
            var closeService = Resolve<IClosePositionsService>();
            var filter = OnMain(() => new CloseFilteredPositionsViewModel(null, Positions, closeService, ProxyFake.Of<INavigationService>()));

            await _client.Main.ExecuteAsync(() =>
            {
                // With the sell side deselected, the filter keeps only buys, so executing the
                // command closes only the buy.
                filter.IsSellTradeSideSelected = false;
                filter.ClosePositionsCommand.Execute();
            });

            await Until(() => OnMain(() => Positions.Positions.Count) == 1);
            Assert.Equal(TradeSide.Sell, OnMain(() => Positions.Positions.Single().TradeSide));
        }

        [Fact]
        public async Task A_price_alert_is_listed_once_the_hub_has_it_and_leaves_the_list_when_the_price_reaches_it()
        {
            var alerts = Resolve<IPriceAlertRepository>();
            var bid = _client.Hub.Quote(EurUsd).Bid;

            // The alert is set above the bid, on the bid, for a greater-or-equal condition, so the
            // current price does not meet it.
            await _client.Main.ExecuteAsync(() => alerts.Create("EURUSD", ConditionType.GreaterOrEqual, (decimal) bid + 0.0040m, QuoteType.Bid, "EURUSD up", true));

            await Until(() => OnMain(() => alerts.Items.Count) == 1);
            Assert.Equal((decimal) bid + 0.0040m, OnMain(() => alerts.Items.Single().Price));
            // A bid 0.0050 higher meets the condition, and the alert leaves the list.
            _client.Hub.MovePrice(EurUsd, bid + 0.0050);
            await Until(() => OnMain(() => alerts.Items.Count) == 0);
        }
    }

    /// <summary>The rules the trading jobs rest on, without a server.</summary>
    public class TradingRulesTests
    {
        [Fact]
        public void Profit_is_signed_by_the_side_and_the_entry_price_comes_back_from_it()
        {
            var profits = new ProfitCalculationService();
            // 10000 units at a lot size of 100000.
            var size = Size.FromVolume(10000, 100000);

            // The sell opened at 1.0800 and the price is now 1.0850, so the loss is 0.0050 × 10000
            // = −50.
            var sellProfit = profits.CalculateGrossProfitInDepositAsset(TradeSide.Sell, 1.0850m, 1.0800m, size, 1m, 2, 4);

            Assert.Equal(-50m, sellProfit);
            // Working backwards from the −50 profit and the price of 1.0850 gives the entry of
            // 1.0800 again.
            Assert.Equal(1.0800m, profits.CalculateEntryPriceFromGrossProfit(sellProfit, 1m, 10000, 1.0850m, TradeSide.Sell));
            // The second argument is added as it is, and the 1.5 commission is taken twice: −50 +
            // 3 − 3 = −50.
            Assert.Equal(-50m + 3m - 2 * 1.5m, profits.CalculateNetProfit(-50m, 3m, new Commissions(-1.5m, 0, 0, null), 0));
        }

        [Fact]
        public void The_history_filter_tells_only_real_changes_and_keeps_each_symbol_apart()
        {
            var storage = new HistoryFilterSettingsStorage();
            var sortingForAll = 0;
            var periodForSymbol = 0;
            storage.SortingChangedForAll += () => sortingForAll++;
            storage.PeriodChangedForSymbol += _ => periodForSymbol++;

            // Applying the current settings again changes nothing, so no event fires.
            storage.ApplyAllSymbolsSettings(HistoryFilterSymbolSettings.From(storage.CurrentAllSymbolsSettings));
            // Changing the sort order for all symbols raises SortingChangedForAll once.
            storage.ApplyAllSymbolsSettings(HistoryFilterSymbolSettings.Default.With(sortBy: HistoryFilterSortByOptions.Symbol));
            // A period set for EURUSD raises the per-symbol event once and leaves GBPUSD at its
            // defaults.
            storage.ApplySettings(HistoryFilterSymbolSettings.Default.With(period: HistoryFilterPeriod.Today), "EURUSD");

            Assert.Equal(1, sortingForAll);
            Assert.Equal(1, periodForSymbol);
            Assert.False(storage.IsAllSymbolsSettingsDefault);
            Assert.False(storage.GetIsSettingsDefaultForSymbol("EURUSD"));
            Assert.True(storage.GetIsSettingsDefaultForSymbol("GBPUSD"));
        }
    }
}
