/*
 * Checks the symbol overview screens one view model at a time, each built on the shared fakes.
 * Quick trade sends a market order, the status line shows when trading is unavailable, the details
 * card shows inverted rates, and the pattern card pages through patterns and navigates to their
 * details. Assertions read the fakes' recorded calls through LastCall.
 */
using System;
using System.Linq;
using Common.Domain.Autochartist;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class SymbolOverviewTests
    {
        [Fact]
        public void Quick_trade_sends_a_market_order_of_the_entered_size_at_once()
        {
            var factory = CommandFactory();
            var service = Fake.Of<ITradingCommandService>();
            var symbol = Symbol();
            var quickTrade = new SymbolQuickTradeViewModel(symbol, new SymbolQuotesViewModel(symbol), factory, service);
            quickTrade.SizeViewModel.SizeValuesViewModel.Value = 0.2m;

            quickTrade.SellCommand.Execute();

            var parameter = (MarketOrderParameter)LastCall(factory, "CreateMarketOrderCommand")[0];
            Assert.Equal(TradeSide.Sell, parameter.TradeSide);
            // 0.2 lots times the fake symbol's LotSize of 100000 gives a volume of 20000.
            Assert.Equal(20000m, parameter.Size.Volume);
            Assert.Equal("symbolWindow", parameter.MethodName);
            // The command the factory answered with must then reach the trading service.
            Assert.NotNull(LastCall(service, "ExecuteCommandWithNotification")[0]);
        }

        [Theory]
        [InlineData(SymbolState.TradingEnabledAndMarketOpen, false)]
        [InlineData(SymbolState.TradingEnabledAndMarketClose, true)]
        [InlineData(SymbolState.FullyDisabled, true)]
        public void The_status_line_shows_why_the_symbol_cannot_be_traded(SymbolState state, bool visible)
        {
            // The status starts as Unknown, and the case under test is applied only later, so the
            // line must react to a change rather than to its first value.
            var status = Fake.Of<IValueSourcePerDependency<ISymbolStatus>>(("Value", Fake.Of<ISymbolStatus>(("SymbolState", SymbolState.Unknown))));
            var line = new SymbolStatusMessageViewModel(status);
            var changed = 0;
            line.PropertyChanged += (s, e) => changed++;

            // The new answer is followed by Invalidated, the event the line must handle to pick it
            // up; the counter confirms a change notification.
            Fake.Get(status).Answers["Value"] = _ => Fake.Of<ISymbolStatus>(("SymbolState", state));
            Fake.Get(status).Raise("Invalidated");

            Assert.True(changed > 0);
            Assert.Equal(visible, line.IsMessageVisible);
            Assert.Equal(visible, line.Message != null);
            // When the line is hidden, this compares the tooltip with itself, so only the visible
            // cases check the text.
            Assert.Equal(state.ToToolTip(), visible ? line.Message : state.ToToolTip());
        }

        [Fact]
        public void The_details_card_shows_the_inverted_rate_of_a_2_digit_and_a_5_digit_symbol_in_the_digits_that_show_it_and_none_without_prices()
        {
            var digits = new DigitsInfo(2, 1);
            var gold = Fake.Of<ISymbol>(("Name", "XAUUSD"), ("DigitsInfo", digits), ("Bid", (Quote?) new Quote(digits, 2000m)), ("Ask", (Quote?) new Quote(digits, 2500m)));
            var euro = new SymbolOverviewDetailsCardViewModel(Symbol(bid: 1.25000m, ask: 1.60000m));
            var card = new SymbolOverviewDetailsCardViewModel(gold);

            // Each inverted side is one over the opposite price. For gold, bid = 1 / 2500 = 0.0004
            // and ask = 1 / 2000 = 0.0005, written with eight decimals. For the euro, 1 / 1.6 =
            // 0.625 and 1 / 1.25 = 0.8, written with five.
            Assert.Equal((true, "0.00040000", "0.00050000"), (card.IsInvertedRateVisible, card.InvertedRate.Bid.Value, card.InvertedRate.Ask.Value));
            Assert.Equal((true, "0.62500", "0.80000"), (euro.IsInvertedRateVisible, euro.InvertedRate.Bid.Value, euro.InvertedRate.Ask.Value));
            // A symbol with no bid or ask has no inverted rate to show.
            Assert.False(new SymbolOverviewDetailsCardViewModel(Fake.Of<ISymbol>(("Name", "US500"), ("DigitsInfo", digits))).IsInvertedRateVisible);
        }

        [Fact]
        public void The_pattern_card_pages_through_the_patterns_and_opens_their_details()
        {
            var navigation = Fake.Of<INavigationService>();
            var symbol = Fake.Of<ISymbol>(("Name", "EURUSD"), ("AutochartistAlias", "EUR/USD"));
            // Each pattern's name is its type's name, and the interval sets the period it is
            // listed under.
            IAutochartist Pattern(AutochartistType type, int interval) => Fake.Of<IAutochartist>(("Type", type), ("Interval", interval), ("Pattern", type.ToString()));
            var card = new SymbolOverviewAutochartistsCardViewModel(symbol, null, null, null, navigation);
            // The card stays hidden until patterns are set.
            Assert.False(card.IsVisible);

            card.SetPatterns(new[] { Pattern(AutochartistType.Channel, 60), Pattern(AutochartistType.Fibonacci, 240) }
                .Select(p => new AutochartistViewModel(p)).ToList());

            Assert.True(card.IsVisible);
            Assert.Equal("1/2", card.SelectedAutochartistAndCountString);
            Assert.False(card.PreviousAutochartistCommand.CanExecute());
            card.NextAutochartistCommand.Execute();
            Assert.Equal("2/2", card.SelectedAutochartistAndCountString);
            Assert.True(card.AutochartistViewModel.IsFibonacciAutochartist);
            // Paging stops at both ends: previous is disabled on the first pattern and next on the
            // last. The two distinct intervals give two periods.
            Assert.False(card.NextAutochartistCommand.CanExecute());
            Assert.Equal(2, card.TimeFrames.Count);

            card.ShowDetailsCommand.Execute();
            // Navigate receives a details view model that carries the card's symbol name and the
            // very pattern view model shown.
            var details = (AutochartistDetailsViewModel)LastCall(navigation, "Navigate")[0];
            Assert.Equal("EURUSD", details.SymbolName);
            Assert.Same(card.AutochartistViewModel, details.AutochartistViewModel);
        }
    }
}
