/*
 * Builds take profit and stop loss editors for one open buy position and checks how price, pips,
 * profit and validity follow each other as the test edits them. The shared fake symbol supplies
 * the digits and the minimum distance of 5 pips that these checks rely on.
 */
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Controls.Protections;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class PositionProtectionTests
    {
        [Fact]
        public void A_positions_protection_follows_price_and_pips_and_must_lie_beyond_the_current_price()
        {
            var position = Fake.Of<IPosition>(("Symbol", Symbol()), ("TradeSide", TradeSide.Buy), ("EntryPrice", 1.10000m), ("Volume", 10000m),
                ("EstimatedClosePrice", (decimal?)1.10100m), ("TakeProfit", (decimal?)1.10500m));
            var factory = new ModifyPositionProtectionViewModelFactory(null);
            var takeProfit = factory.CreateTakeProfit(position);
            var stopLoss = factory.CreateStopLoss(position);

            Assert.True(takeProfit.IsEnabled);
            // From entry 1.10000 to take profit 1.10500 is 0.005, shown as 50 pips, so one pip
            // here is 0.0001; with volume 10000 the same 0.005 gives a profit of 50.
            Assert.Equal(50m, takeProfit.PipsValue);
            Assert.Equal(50m, takeProfit.Profit.Value);
            Assert.False(stopLoss.IsEnabled);
            Assert.Null(stopLoss.ProtectionPrice);

            takeProfit.PipsValue = 20;
            // Pips count from the entry price: 1.10000 + 20 × 0.0001 = 1.10200. That is 10 pips
            // beyond the close price of 1.10100.
            Assert.Equal(1.10200m, takeProfit.ProtectionPrice);
            Assert.Equal(10m, takeProfit.EstimatedDistance.Value);
            Assert.True(takeProfit.IsValid);

            takeProfit.Price = 1.10120m; // 2 pips above the close price; the minimum is 5
            Assert.False(takeProfit.IsValid);
            Assert.NotNull(takeProfit.Errors["Price"]);

            stopLoss.IsEnabled = true;
            stopLoss.Price = 1.10150m; // a buy's stop loss above the close price
            Assert.False(stopLoss.IsValid);
            stopLoss.PipsValue = 10;
            // A buy's stop loss lies below entry: 1.10000 − 10 × 0.0001 = 1.09900.
            Assert.Equal(1.09900m, stopLoss.ProtectionPrice);
            Assert.True(stopLoss.IsValid);
        }
    }
}
