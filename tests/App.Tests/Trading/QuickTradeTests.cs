/*
 * Sets quick trade through the settings' Assets and Quick trade tab view models, then checks that
 * symbol overviews built by the container pick the right trade card and that its buttons send
 * orders to the hub. The forex asset class is switched to quick trade, and the Quick trade tab
 * turns on a 40 pip stop loss, a 60 pip take profit and the market range. Overview looks up a
 * symbol by name and builds its overview on the main thread, so each overview reflects the
 * settings in force when it is created. Positions are then counted on the position repository as
 * the card's commands fill. The order matters: the tab's mode changes before the later overview is
 * built.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Domain.Trading;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Common.Domain.User;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Trading
{
    /// <summary>
    /// Quick trade as the settings' Quick trade and Assets tabs set it, against the hub stand-in: the symbol overview's trade card and
    /// the orders its buttons send.
    /// </summary>
    public class QuickTradeTests
    {
        [Fact]
        public async Task A_symbol_whose_asset_class_is_set_to_quick_trade_gets_the_quick_trade_card_which_sends_the_tabs_protections_at_the_tap_its_mode_names()
        {
            // The container gets fake navigation and theme providers, so overviews can be built
            // here.
            using var client = new HubClient(register: b =>
            {
                b.RegisterInstance(Fake.Of<INavigationService>()).As<INavigationService>();
                b.RegisterInstance(Fake.Of<Common.Domain.Application.Themes.IThemeProvider>()).As<Common.Domain.Application.Themes.IThemeProvider>();
            });
            client.Hub.AddUser("ann@example.com", "secret");
            client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            await client.SignIn();
            await Until(() => client.Resolve<IAssetClassRepository>().IsReady);
            // The Assets tab is built through the container's factory, and its first asset class
            // is the one EURUSD belongs to in this hub.
            var forex = client.OnMain(() => client.Resolve<Func<string, AssetsSettingsTabViewModel>>()("Assets")).Assets[0];
            forex.SelectedTradingOption = forex.AllowedTradingModes.Single(o => o.Value == AssetClassTradingMode.QuickTrade);
            // The tab writes its choices into the platform settings storage, which is where the
            // trade card reads them.
            var tab = new GenericQuickTradeSettingsTabViewModel("Quick trade", "Broker", client.Resolve<IPlatformSpecificSettingsStorage>(),
                client.Resolve<ICurrentTraderAccountProvider>()) { IsQuickTradeModeEnabled = true };
            (tab.StopLossViewModel.IsEnabled, tab.StopLossViewModel.PipsValue, tab.TakeProfitViewModel.IsEnabled, tab.TakeProfitViewModel.PipsValue) = (true, 40, true, 60);
            tab.MarketRangeViewModel.IsEnabled = true;
            // Blocks the test thread until the symbol lookup completes, then builds the overview
            // on the main thread.
            SymbolOverviewViewModel Overview(string name)
            {
                var found = new TaskCompletionSource<ISymbol>();
                client.OnMain(() => { client.Resolve<ISymbolRepository>().GetSymbolModelByName(name, PublicCancellationToken.None).Completed += r => found.SetResult(r.SymbolModel); return 0; });
                var symbol = found.Task.Result;
                return client.OnMain(() => client.Resolve<ISymbolOverviewViewModelFactory>().Create(symbol));
            }
            // The live positions collection, read each time the test waits on it.
            var positions = client.Resolve<IPositionRepository>().Positions;

            // XAUUSD's asset class was not switched, so it keeps the regular trade tab.
            Assert.IsType<SymbolOverviewRegularTradeMainTabViewModel>(Overview("XAUUSD").TabViewModelCollection[0]);
            var card = Assert.IsType<SymbolOverviewQuickTradeMainTabViewModel>(Overview("EURUSD").TabViewModelCollection[0]).SymbolOverviewMainCardViewModel.TradeViewModel;
            // Double tap, the tab's first mode: a tap sends nothing, the second one does.
            client.OnMain(() => { card.BuyCommand.Execute(); return 0; });
            // Half a second with no position shows that a single tap sent nothing.
            await Task.Delay(500);
            Assert.Empty(positions);
            client.OnMain(() => { card.BuyDoubleTapCommand.Execute(); return 0; });
            await Until(() => positions.Count == 1);

            // In single tap mode the overviews opened after it send at the first tap, the protections in pips from the fill.
            tab.SelectedMode = tab.ModeOptions.Single(o => o.Title == "Single tap");
            var overview = Overview("EURUSD");
            card = ((SymbolOverviewQuickTradeMainTabViewModel)overview.TabViewModelCollection[0]).SymbolOverviewMainCardViewModel.TradeViewModel;
            // So do the target's and the pattern's trade buttons.
            Assert.Equal(TapTradeMode.Instant, client.OnMain(() => client.Resolve<ITargetTradeViewModelFactory>().Create(overview.Symbol, true, null, null, "m").TapTradeMode));
            Assert.Equal(TapTradeMode.Instant, client.OnMain(() => client.Resolve<IBlotterTradeViewModelFactory>().Create(overview.Symbol, TradeSide.Buy, null, null, "m").TapTradeMode));
            client.OnMain(() => { card.SellCommand.Execute(); return 0; });
            await Until(() => positions.Count == 2);
            var sell = client.OnMain(() => positions.Single(p => p.TradeSide == TradeSide.Sell));
            // For a sell, the stop loss is 40 pips above the fill and the take profit 60 pips
            // below it; on EURUSD a pip is 0.0001, giving 0.0040 and 0.0060.
            Assert.Equal((sell.EntryPrice + 0.0040m, sell.EntryPrice - 0.0060m), client.OnMain(() => (sell.StopLoss, sell.TakeProfit)));
        }
    }
}
