/*
 * Tests trading services on objects built by Fake. Fake answers named members, records calls with
 * their arguments in Calls, and raises events by name. TargetTradingService turns a target trade
 * into a market order parameter and runs the command through the command service. The commission
 * and USD providers track the readiness of the asset repository. TradeStatisticsRepository
 * aggregates daily statistics into named rows.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Assets;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Targets;
using Common.Domain.TradeStatistics;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Core.Connection.Protobuf.Server.Common;
using Xunit;

namespace App.Tests.Domain.Trading
{
    public class OrderAndCommissionTests
    {
        [Fact]
        public async Task A_target_trade_becomes_a_market_order_with_protections_in_pips_from_the_entry_price()
        {
            var digits = new DigitsInfo(5, 4);
            // Ask 1.1002 and bid 1.1000 differ, so the expected pips show which price the trade is
            // measured from.
            var symbol = Fake.Of<ISymbol>(("DigitsInfo", digits), ("Ask", (Quote?)new Quote(digits, 1.1002m)), ("Bid", (Quote?)new Quote(digits, 1.1000m)));
            var command = Fake.Of<IMarketOrderCommand>(("State", TradeCommandState.Error));
            var commandFactory = Fake.Of<ITradeCommandFactory>(("CreateMarketOrderCommand", command));
            var commandService = Fake.Of<ITradingCommandService>();
            var size = Size.FromVolume(100000m, 100000m);

            // A buy enters at the ask of 1.1002. The stop at 1.0982 lies 0.0020 below it and the
            // take profit at 1.1042 lies 0.0040 above it, matching the expected 20 and 40 pips.
            await new TargetTradingService(commandFactory, commandService, Fake.Of<IPositionRepository>(), new PipsCalculationServiceImplementation())
                .TradeAsync(TradeSide.Buy, symbol, size, 1.0982m, 1.1042m, true, "Target");

            // The order parameter is read back from the first argument of the recorded factory
            // call.
            var parameter = (MarketOrderParameter)Fake.Get(commandFactory).Calls.Single(c => c.Name == "CreateMarketOrderCommand").Args[0];
            Assert.Equal(("Target", TradeSide.Buy, VwapCalculationMode.LiveData), (parameter.MethodName, parameter.TradeSide, parameter.VwapCalculationMode));
            Assert.Same(symbol, parameter.Symbol);
            // The boolean passed after the prices reaches the stop loss as IsGuaranteed. The stop
            // is not trailing and triggers on trade.
            Assert.Equal((20m, OrderTriggerMethod.Trade, true, false),
                (parameter.StopLoss.Pips, parameter.StopLoss.TriggerMethod, parameter.StopLoss.IsGuaranteed, parameter.StopLoss.IsTrailing));
            Assert.Equal(40m, parameter.TakeProfitProtection);
            Assert.Same(command, Fake.Get(commandService).Calls.Single(c => c.Name == "ExecuteCommandWithNotification").Args[0]);
            // The order failed, so the position is never looked up to check its protections.
            Assert.Empty(Fake.Get(commandService).Calls.Where(c => c.Name == "ExecuteCommandWithNotification").Skip(1));
        }

        [Fact]
        public async Task A_target_trade_without_protections_finishes_when_its_order_is_done()
        {
            // The order stays InProgress, so TradeAsync cannot finish until the command raises
            // Done.
            var command = Fake.Of<IMarketOrderCommand>(("State", TradeCommandState.InProgress));
            var trade = new TargetTradingService(Fake.Of<ITradeCommandFactory>(("CreateMarketOrderCommand", command)), Fake.Of<ITradingCommandService>(),
                    Fake.Of<IPositionRepository>(), new PipsCalculationServiceImplementation())
                .TradeAsync(TradeSide.Sell, Fake.Of<ISymbol>(("DigitsInfo", new DigitsInfo(5, 4))), Size.FromVolume(1m, 1m), null, null, false, "Target");

            // Without protections the task waits only on the order: it is still running here and
            // completes once Done is raised.
            Assert.False(trade.IsCompleted);
            Fake.Get(command).Raise("Done", command);
            await trade;
            // The order's events are let go once it is done.
            Assert.Equal(new[] { "remove_Done", "remove_Error" }, Fake.Get(command).Calls.Select(c => c.Name).Where(n => n.StartsWith("remove_")));
        }

        [Fact]
        public void Minimum_commission_is_charged_in_the_quote_asset_or_in_the_asset_the_repository_finds_by_name()
        {
            var quoteAsset = Fake.Of<IAsset>();
            // With QuoteAsset commission the provider is ready at once with the symbol's quote
            // asset. It does not wait for the repository, which is given no answers here.
            var onQuoteAsset = new MinCommissionAssetProvider(
                Fake.Of<ISymbol>(("MinCommissionType", MinCommissionType.QuoteAsset), ("QuoteAsset", quoteAsset)), Fake.Of<IAssetRepository>());
            Assert.True(onQuoteAsset.IsReady);
            Assert.Same(quoteAsset, onQuoteAsset.Asset);

            var eur = Fake.Of<IAsset>();
            var repository = Fake.Of<IAssetRepository>(("IsReady", false));
            // The repository returns an asset only for the name EUR. It starts not ready, so the
            // provider cannot look the asset up yet.
            Fake.Get(repository).Answers["GetAssetByNameAsync"] = a => (string)a[0] == "EUR" ? new Promise<AssetPromiseResult>(new AssetPromiseResult(eur)) : null;
            var provider = new MinCommissionAssetProvider(
                Fake.Of<ISymbol>(("MinCommissionType", MinCommissionType.Asset), ("MinCommissionAssetName", "EUR")), repository);
            Assert.False(provider.IsReady);
            // Reading Asset while the provider is not ready throws instead of returning null.
            Assert.Throws<InvalidOperationException>(() => provider.Asset);

            // IsReady is switched before Ready is raised, so the repository already reports ready
            // when the provider handles the event.
            Fake.Get(repository).Answers["IsReady"] = _ => true;
            Fake.Get(repository).Raise("Ready");
            Assert.True(provider.IsReady);
            Assert.Same(eur, provider.Asset);
            // NotReady makes the provider not ready again.
            Fake.Get(repository).Raise("NotReady");
            Assert.False(provider.IsReady);
        }

        [Fact]
        public void Usd_asset_is_looked_up_each_time_the_asset_repository_becomes_ready()
        {
            var usd = Fake.Of<IAsset>();
            var repository = Fake.Of<IAssetRepository>(("IsReady", true));
            Fake.Get(repository).Answers["GetAssetByNameAsync"] = a => new Promise<AssetPromiseResult>(new AssetPromiseResult((string)a[0] == "USD" ? usd : null));

            // The repository is ready at construction, so USD is looked up at once.
            var provider = new UsdAssetProvider(repository);

            Assert.Same(usd, provider.UsdAsset);
            Fake.Get(repository).Raise("NotReady");
            // NotReady drops the asset, so reading it throws. The next Ready looks USD up again.
            Assert.Throws<InvalidOperationException>(() => provider.UsdAsset);
            Fake.Get(repository).Raise("Ready");
            Assert.Same(usd, provider.UsdAsset);
        }

        [Fact]
        public void A_symbols_min_and_max_net_profit_are_taken_over_the_sides_that_have_trades()
        {
            // Aggregates one day of statistics and returns the All value of the row with the given
            // name.
            decimal Row(string name, ProtoCalculateTradeStatistics day) => TradeStatisticsRepository.Aggregate(new[] { day }).Single(i => i.Name == name).All;

            // Only a winning sell (+22.00), then only a losing buy (-5.00): the side without trades holds zeros, which are no trade.
            Assert.Equal(22m, Row("Min net profit", new ProtoCalculateTradeStatistics { WinningTradesShort = 1, MaxNetProfitShort = 2200, MinNetProfitShort = 2200 }));
            // The losing buy's −500 gives −5. The zeros of the empty short side do not raise the
            // maximum to 0.
            Assert.Equal(-5m, Row("Max net profit", new ProtoCalculateTradeStatistics { LosingTradesLong = 1, MaxNetProfitLong = -500, MinNetProfitLong = -500 }));
        }
    }
}
