/*
 * Covers the parts around the trade panel: pending order kinds, guaranteed stop loss, market depth
 * while closed, inverted rates, the watchlist star, the pattern and chart cards, sentiments and
 * the value converters. Each test builds one view model on fakes. It then changes a fake's answer
 * or raises one of its events and checks that the view model follows.
 */
using System;
using System.Linq;
using Common.Domain.Autochartist;
using Common.Domain.TrendBars;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Common.Domain.CId.Watchlist;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.ValueSources;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class TradePanelTests
    {
        [Fact]
        public void A_pending_kind_tapped_on_the_trade_panel_opens_its_order_screen_once_a_side_and_size_are_picked()
        {
            var symbol = Symbol();
            var createOrders = Fake.Of<ICreateOrderViewModelFactory>();
            var panel = new SymbolTradeWithInfoViewModel(symbol, null, new SymbolInfoViewModel(symbol, null), CommandFactory(),
                Fake.Of<ITradingCommandService>(), Fake.Of<INavigationService>(), createOrders);

            // Tapping the stop kind swaps the market order panel for a pending one. A size alone
            // isn't enough to place it; a side must be chosen too.
            panel.StopOrderCommand.Execute();
            var pending = panel.PendingOrderViewModel;
            pending.SizeViewModel.SizeValuesViewModel.Value = 0.1m;
            Assert.False(panel.ShowMarketOrder);
            Assert.True(panel.StopOrderSelected);
            Assert.False(pending.PlaceOrderCommand.CanExecute());

            pending.SelectSellCommand.Execute();
            // Placing doesn't send an order; it asks the create-order factory for a screen of the
            // chosen symbol, side and kind.
            pending.PlaceOrderCommand.Execute();

            var args = LastCall(createOrders, "Create");
            Assert.Equal((symbol, TradeSide.Sell, NewOrderKind.Stop), ((ISymbol)args[0], (TradeSide)args[1], (NewOrderKind)args[2]));
            panel.MarketOrderCommand.Execute();
            Assert.True(panel.ShowMarketOrder);
            // Going back to market order leaves the pending view model unable to place again.
            Assert.False(pending.PlaceOrderCommand.CanExecute());
        }

        [Fact]
        public void A_guaranteed_stop_loss_is_offered_only_on_symbols_that_allow_it()
        {
            ISymbol WithGuarantee(bool allowed) => Fake.Of<ISymbol>(("Name", "X"), ("DigitsInfo", new DigitsInfo(5, 4)), ("IsGuaranteedStopLossAllowed", allowed));
            // The side, price and size come from delegates, here a fixed buy at 1.1 with no size.
            // SetSymbol then swaps the symbol, and the guarantee state must follow it.
            var stopLoss = new SymbolStopLossViewModel(WithGuarantee(false), () => TradeSide.Buy, () => 1.1m, () => (Size)null,
                new ValueViewModel<StopLossState>(StopLossState.FullAccess));
            Assert.Equal(GuaranteedStopLossState.Unavailable, stopLoss.GuaranteedStopLossStateViewModel.Value);

            stopLoss.SetSymbol(WithGuarantee(true));

            Assert.Equal(GuaranteedStopLossState.Available, stopLoss.GuaranteedStopLossStateViewModel.Value);
        }

        [Fact]
        public void Market_depth_of_a_closed_market_tells_when_the_next_session_starts()
        {
            var symbol = Symbol();
            // The calculator reports ready and closed, with 90 minutes to the next session.
            var sessions = Fake.Of<ITradingSessionsCalculator>(("IsReady", true), ("IsMarketOpenNow", false),
                ("GetTimeTillNextSession", TimeSpan.FromMinutes(90)),
                ("GetStartTimeOfNextSession", DateTimeWithTimeZone.CreateFromUtc(new DateTime(2026, 3, 2, 22, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Utc)));
            var availability = new MarketDepthTradingAvailabilityViewModel(symbol, sessions);

            Assert.False(availability.IsTradingActive);
            Assert.Equal(TimeSpan.FromMinutes(90), availability.TimeToNextOpenSession);
            // DateTime equality ignores Kind, so the expected value needs no UTC marker.
            Assert.Equal(new DateTime(2026, 3, 2, 22, 0, 0), availability.StartTimeOfNextSession);
            // 90 minutes are formatted as 01:30:00.
            Assert.Equal("01:30:00", NullableTimeSpanToStringConverter.Instance.Convert(availability.TimeToNextOpenSession, null));

            // No event is raised here, so the availability must read the calculator each time it
            // is asked; once the market is open there is no time to wait.
            Fake.Get(sessions).Answers["IsMarketOpenNow"] = _ => true;
            Assert.True(availability.IsTradingActive);
            Assert.Null(availability.TimeToNextOpenSession);
        }

        [Fact]
        public void The_inverted_rate_is_one_over_the_opposite_price_and_moves_against_the_symbol()
        {
            var digits = new DigitsInfo(5, 4);
            var symbol = Fake.Of<ISymbol>(("DigitsInfo", digits), ("Bid", (Quote?)new Quote(digits, 1.25m)), ("Ask", (Quote?)new Quote(digits, 1.6m)),
                ("BidDirection", TrendDirection.Up), ("AskDirection", TrendDirection.Up));
            var rate = new InvertedRateViewModel(symbol);

            // Inverted bid = 1 / ask = 1 / 1.6 = 0.625, and inverted ask = 1 / bid = 1 / 1.25 =
            // 0.8. A rising symbol price means a falling inverted rate, so Up becomes Down.
            Assert.Equal(("0.62500", "0.80000", TrendDirection.Down), (rate.Bid.Value, rate.Ask.Value, rate.BidTrendDirection.Value));

            Fake.Get(symbol).Answers["Ask"] = _ => (Quote?)null;
            Fake.Get(symbol).Raise("QuotesChanged", QuoteType.Ask);
            // Only the ask went away, yet the inverted bid turns into a dash because it is
            // computed from the ask.
            Assert.Equal("-", rate.Bid.Value);
        }

        [Fact]
        public void The_header_star_follows_the_current_watchlist()
        {
            var symbol = Symbol();
            var watchlists = Fake.Of<ICurrentWatchlistRepository>(("Current", Fake.Of<IWatchlistModel>(("Symbols", new[] { "GBPUSD" }))));
            var info = new SymbolInfoViewModel(symbol, null, watchlists);
            var header = new SymbolTradeHeaderViewModel(info, null);
            var changed = 0;
            info.PropertyChanged += (s, e) => changed += e.PropertyName == nameof(info.IsBelongsToCurrentWatchlist) ? 1 : 0;
            // EURUSD isn't in the current list yet, so the star is enabled but off.
            Assert.Equal((FavoriteButtonStatus.Enabled, false), (header.FavoriteButtonStatus, info.IsBelongsToCurrentWatchlist));

            Fake.Get(watchlists).Answers["Current"] = _ => Fake.Of<IWatchlistModel>(("Symbols", new[] { "GBPUSD", "EURUSD" }));
            Fake.Get(watchlists).Raise("SymbolsChanged");

            Assert.True(info.IsBelongsToCurrentWatchlist);
            // One SymbolsChanged gives exactly one change notification of the membership flag.
            Assert.Equal(1, changed);
            // Without a watchlist repository, the star isn't supported at all.
            Assert.Equal(FavoriteButtonStatus.NotSupported, new SymbolTradeHeaderViewModel(new SymbolInfoViewModel(symbol, null), null).FavoriteButtonStatus);
        }

        [Fact]
        public void A_tapped_period_narrows_the_pattern_card_to_it_and_a_second_tap_shows_all()
        {
            IAutochartist Pattern(int interval) => Fake.Of<IAutochartist>(("Type", AutochartistType.Channel), ("Interval", interval));
            var card = new SymbolOverviewAutochartistsCardViewModel(Fake.Of<ISymbol>(("Name", "EURUSD")), null, null, null, Fake.Of<INavigationService>());
            // Two of the three patterns have interval 60, which the card lists under the hour
            // period.
            card.SetPatterns(new[] { Pattern(60), Pattern(240), Pattern(60) }.Select(p => new AutochartistViewModel(p)).ToList());
            var hour = card.TimeFrames.Single(t => t.TimeFrame == TimeFrame.Hour);

            hour.ClickCommand.Execute();
            Assert.Equal(("1/2", true), (card.SelectedAutochartistAndCountString, hour.IsSelected));

            hour.ClickCommand.Execute();
            // The second tap clears the filter and brings back all three patterns, with the first
            // one selected.
            Assert.Equal(("1/3", false), (card.SelectedAutochartistAndCountString, hour.IsSelected));
        }

        [Fact]
        public void Another_period_on_the_chart_card_makes_a_new_chart_of_that_period()
        {
            var periods = new System.Collections.Generic.List<Common.Domain.ChartFrames.ChartFramePeriod>();
            // The factory records each period asked for; the card builds its first chart at
            // construction, at the hour period.
            var card = new SymbolOverviewChartCardViewModel(null, period => { periods.Add(period); return Fake.Of<Mobile.ViewModels.Chart.IChartViewModel>(); });
            var first = card.ChartViewModel;
            var created = 0;
            card.ChartViewModelCreated += () => created++;

            card.ChartFramePeriodViewModel.ChartFramePeriod = new Common.Domain.ChartFrames.StandardTimeFramePeriod(TimeFrame.Daily);

            // Setting the daily period builds a second chart and fires ChartViewModelCreated once.
            Assert.Equal(1, created);
            Assert.NotSame(first, card.ChartViewModel);
            Assert.Equal(new[] { TimeFrame.Hour, TimeFrame.Daily }, periods.Select(p => ((Common.Domain.ChartFrames.StandardTimeFramePeriod)p).Value));
            Assert.False(card.ShowFullScreenChartCommand.CanExecute());
        }

        [Fact]
        public void Live_sentiments_show_their_card_near_the_top_and_stale_ones_at_the_bottom()
        {
            var sentiment = Fake.Of<Common.Domain.CId.Sentiments.ISymbolSentiment>(("HasData", true), ("IsObsolete", false));
            var card = new SymbolOverviewSentimentsCardViewModel(Symbol(),
                Fake.Of<Common.Domain.CId.Sentiments.ILiveSentimentRepository>(("GetSentiment", sentiment)));
            Assert.Equal(SymbolSentimentVisibility.Top, card.Visibility);

            Fake.Get(sentiment).Answers["IsObsolete"] = _ => true;
            // Marking the sentiment obsolete and raising Updated moves the card to the bottom, so
            // the card must listen to that event.
            Fake.Get(sentiment).Raise("Updated");

            Assert.Equal(SymbolSentimentVisibility.Bottom, card.Visibility);
        }

        [Fact]
        public void Trade_side_buttons_select_their_side_and_values_without_one_read_as_a_dash()
        {
            // Each converter maps a side to the bool its name gives, and back: true is sell for
            // the sell-to-true converter, and false is sell for the buy-to-true one.
            Assert.Equal(TradeSide.Sell, TradeSideSellToTrueBuyToFalseConverter.Instance.ConvertBack(true, null));
            Assert.Equal(TradeSide.Sell, TradeSideBuyToTrueSellToFalseConverter.Instance.ConvertBack(false, null));
            Assert.Equal(true, TradeSideBuyToTrueSellToFalseConverter.Instance.Convert(TradeSide.Buy, null));
            // A null value prints as a dash instead of being formatted with the given pattern.
            Assert.Equal("-", ValueToFormattedStringOrDashConverter.Instance.Convert(null, "{0:n1}"));
            // A positive daily change gets a plus sign and a percent sign inside parentheses,
            // while negative pips keep their minus.
            Assert.Equal("(+0.25%)", DailyChangePercentInParenthesisConverter.Instance.Convert(0.25m, null));
            Assert.Equal("-1.5", DailyChangePipsConverter.Convert(-1.5m));
        }
    }
}
