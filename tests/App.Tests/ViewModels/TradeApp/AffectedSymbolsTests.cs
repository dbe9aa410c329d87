/*
 * Tests that a broker message's affected-symbols command opens a list of that currency's symbols
 * and that the list follows its repository. It also checks that tapping a symbol fetches the
 * symbol's model and opens an overview built on the main thread. A HubClient.MainThread instance
 * plays the main thread here, and the overview factory's answer records whether it ran on that
 * thread.
 */
using System.Linq;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.AffectedSymbols;
using Common.Domain.Symbols.Promises;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class AffectedSymbolsTests
    {
        [Fact]
        public void A_broker_message_lists_its_currencys_symbols_and_a_tap_opens_the_symbols_overview()
        {
            var items = new RepositoryItemsCollection<ILightSymbol>();
            ILightSymbol Light(string name, bool enabled = true) => Fake.Of<ILightSymbol>(("Name", name), ("Description", name + " CFD"), ("IsEnabled", enabled));
            var eurusd = Light("EURUSD");
            items.Add(eurusd);
            // The factory's Create receives the currency name, which is checked below.
            var repositories = Fake.Of<IAffectedSymbolRepositoryFactory>(("Create", Fake.Of<IAffectedSymbolRepository>(("Items", items))));
            var symbol = Symbol();
            var symbols = Fake.Of<ISymbolRepository>(("GetSymbolModelByName",
                new Promise<GetSymbolModelPromiseResult>(GetSymbolModelPromiseResult.CreateSuccess(symbol))));
            var overview = new SymbolOverviewViewModel(symbol, null, null);
            // The overview is made on the main thread, where its cards' requests are answered.
            using var main = new HubClient.MainThread();
            var madeOnMain = false;
            var overviews = Fake.Of<ISymbolOverviewViewModelFactory>();
            // CheckAccess is read inside the factory call, so the test can tell which thread
            // created the overview.
            Fake.Get(overviews).Answers["Create"] = _ => { madeOnMain = main.CheckAccess(); return overview; };
            var navigation = Fake.Of<INavigationService>();
            var message = new ShowAffectedSymbolsHtmlViewModel("<p>EUR holiday</p>", "EUR",
                new AffectedSymbolListViewModelFactory(repositories, symbols, navigation, overviews, main, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()), navigation);

            message.ShowAffectedSymbolsCommand.Execute();

            Assert.Equal("EUR", LastCall(repositories, "Create")[0]);
            var list = (AffectedSymbolListViewModel)LastCall(navigation, "Navigate")[0];
            // The symbol is added after the list opened; a disabled symbol still appears but
            // cannot open an overview.
            items.Add(Light("EURJPY", enabled: false));
            Assert.Equal(new[] { "EURUSD", "EURJPY" }, list.Items.Select(i => i.Name));
            Assert.False(list.Items[1].ShowSymbolOverviewCommand.CanExecute());

            list.Items[0].ShowSymbolOverviewCommand.Execute();
            // Waits for an empty action queued on the main thread; the test relies on this to let
            // the overview creation queued by the tap finish first.
            main.ExecuteAsync(() => { }).Wait();
            Assert.Equal("EURUSD", LastCall(symbols, "GetSymbolModelByName")[0]);
            Assert.Same(overview, LastCall(navigation, "Navigate")[0]);
            Assert.True(madeOnMain);

            // Removing a symbol from the repository removes its row from the open list.
            items.Remove(eurusd);
            Assert.Equal(new[] { "EURJPY" }, list.Items.Select(i => i.Name));
        }
    }
}
