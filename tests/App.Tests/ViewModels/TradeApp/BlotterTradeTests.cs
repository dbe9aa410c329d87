/*
 * Tests for the blotter trade panel on broker trade ideas. Trades go through a fake
 * ITargetTradingService whose TradeAsync returns a completed task and whose calls are checked
 * afterwards. Double-tap mode needs the double-tap command, instant mode trades on a single tap,
 * and an idea without a symbol gets no panel.
 */
using System.Threading.Tasks;
using Common.Domain.Sizes;
using Common.Domain.Traders;
using Common.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Services;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class BlotterTradeTests
    {
        /// <summary>
        /// A new fake for each test, so call counts from one test do not leak into another.
        /// </summary>
        private readonly ITargetTradingService _target = Fake.Of<ITargetTradingService>(("TradeAsync", Task.CompletedTask));

        [Fact]
        public void A_broker_trade_idea_trades_its_side_through_the_target_service_with_its_protections_on_a_double_tap()
        {
            var idea = new CreateOrderHtmlViewModel("<p>buy</p>", Symbol(), TradeSide.Buy, 1.09m, 1.12m, new BlotterTradeViewModelFactory(_target));
            var trade = idea.TradeViewModel;
            ((BlotterTradeViewModel)trade).SizeViewModel.SizeViewModel.SizeValuesViewModel.Value = 0.1m;

            Assert.True(idea.IsSymbolApplicable);
            Assert.Equal(TapTradeMode.DoubleTap, trade.TapTradeMode);
            // The sell side is unavailable for a buy idea.
            Assert.False(trade.SellDoubleTapCommand.CanExecute());
            trade.BuySingleTapCommand.Execute();
            // In double-tap mode a single tap alone sends nothing.
            Assert.DoesNotContain(Fake.Get(_target).Calls, c => c.Name == "TradeAsync");

            trade.BuyDoubleTapCommand.Execute();

            var args = LastCall(_target, "TradeAsync");
            Assert.Equal(TradeSide.Buy, args[0]);
            // 0.1 lots at a lot size of 100000 is volume 10000; the idea's stop loss 1.09 and take
            // profit 1.12 follow as arguments 3 and 4, and argument 6 names the source.
            Assert.Equal(Size.FromVolume(10000, 100000), args[2]);
            Assert.Equal(1.09m, args[3]);
            Assert.Equal(1.12m, args[4]);
            Assert.Equal("blotter_BrokerMessage", args[6]);
        }

        [Fact]
        public void In_instant_mode_a_single_tap_trades()
        {
            var trade = new BlotterTradeViewModel(Symbol(), TradeSide.Sell, null, null, "autochartistWindow", TapTradeMode.Instant, _target);

            trade.SellSingleTapCommand.Execute();
            trade.SellDoubleTapCommand.Execute();

            // Only the single tap traded; the double tap added no second call.
            Assert.Single(Fake.Get(_target).Calls, c => c.Name == "TradeAsync");
        }

        [Fact]
        public void An_idea_for_a_symbol_the_account_lacks_shows_no_trade_panel()
        {
            var idea = new CreateOrderHtmlViewModel("<p>buy</p>", null, TradeSide.Buy, null, null, new BlotterTradeViewModelFactory(_target));

            Assert.False(idea.IsSymbolApplicable);
            Assert.Null(idea.TradeViewModel);
        }
    }
}
