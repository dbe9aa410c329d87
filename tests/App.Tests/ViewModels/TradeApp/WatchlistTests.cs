/*
 * Tests the watchlist view models: the tab, the copy dialog for read-only watchlists, a symbol
 * row, the find-and-add symbol tree and the expandable tree rows. Every collaborator is a
 * ProxyFake whose calls are recorded, and each test asserts on those recorded calls rather than on
 * real services. The fields _navigation, _manager, _all and _positions are shared by the helper
 * factories, and xUnit gives each test a fresh set. The fake dispatchers run work at once, so each
 * effect is already visible on the next line of a test.
 */
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace App.Tests.ViewModels.TradeApp
{
    public class WatchlistTests
    {
        /// <summary>
        /// Tests read this fake's recorded "Navigate" and "GoBack" calls to see which screen the
        /// view model opened or left.
        /// </summary>
        private readonly INavigationService _navigation = ProxyFake.Of<INavigationService>();
        /// <summary>
        /// The manager reports IsReady; tests that reach CreateWatchlist stub that method first
        /// through Methods.
        /// </summary>
        private readonly IWatchlistManagerService _manager = ProxyFake.Of<IWatchlistManagerService>(new { IsReady = true });
        /// <summary>
        /// Backs the all-watchlists repository given to the view models, and the name checks run
        /// against it, so tests fill it with ResetItems before building anything.
        /// </summary>
        private readonly ResettableRepositoryItems<IWatchlistModel> _all = new ResettableRepositoryItems<IWatchlistModel>();

        /// <summary>
        /// Builds an editable watchlist whose BrokerName is "broker", the value the copy test
        /// expects as CreateWatchlist's second argument.
        /// </summary>
        private static IDynamicWatchlistModel Own(string name, params string[] symbols) => ProxyFake.Of<IDynamicWatchlistModel>(new { Name = name, IsEditable = true, Symbols = symbols, BrokerName = "broker" });

        /// <summary>
        /// Backs the position repository in Rows, so adding to it is how a test makes positions
        /// change under a row.
        /// </summary>
        private readonly RepositoryItemsCollection<IPosition> _positions = new RepositoryItemsCollection<IPosition>();

        /// <summary>A thread (main, UI) that runs each action at once.</summary>
        internal static T Thread<T>() where T : class, Core.Framework.Extension.Threading.IDispatcher
        {
            var thread = ProxyFake.Of<T>();
            // Replaces ExecuteAsync so it invokes the Action in args[0] synchronously and returns
            // an already completed task.
            ProxyFake.Of(thread).Methods["ExecuteAsync"] = args => { ((System.Action)args[0])(); return System.Threading.Tasks.Task.CompletedTask; };
            return thread;
        }

        private static Core.Framework.Extension.Threading.IMainThreadDispatcher MainThread() => Thread<Core.Framework.Extension.Threading.IMainThreadDispatcher>();

        /// <summary>
        /// Every row services object built here reads positions from _positions.
        /// </summary>
        private WatchlistRowServices Rows() => new WatchlistRowServices(_navigation, ProxyFake.Of<IPositionRepository>(new { Positions = (IRepositoryItems<IPosition>)_positions }), null, null, null, MainThread(), Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

        /// <summary>
        /// The duplicate factory returns a fake that carries the model's name, which lets a test
        /// see which watchlist was handed over; the other factories return null.
        /// </summary>
        private WatchlistTabViewModel Tab(IWatchlistModel current)
            => new WatchlistTabViewModel(ProxyFake.Of<ICurrentWatchlistRepository>(new { Current = current, IsReady = true }), ProxyFake.Of<IAllWatchlistRepository>(new { Items = (IResettableRepositoryItems<IWatchlistModel>)_all }),
                                         ProxyFake.Of<ICurrentWatchlistSymbolRepository>(new { Items = (IRepositoryItemsCollection<IWatchlistSymbolWrapper>)new RepositoryItemsCollection<IWatchlistSymbolWrapper>() }),
                                         _manager, Rows(), m => null, m => ProxyFake.Of<IDuplicatePopularMarketWatchlistViewModel>(new { Name = m.Name }), m => null);

        [Fact]
        public void Editing_a_read_only_watchlist_asks_to_copy_it_and_a_new_watchlist_gets_the_first_free_name()
        {
            var popular = ProxyFake.Of<IWatchlistModel>(new { Name = "Popular", IsEditable = false, Symbols = new[] { "EURUSD" } });
            _all.ResetItems(new IWatchlistModel[] { popular, Own("Watchlist 1") });
            var tab = Tab(popular);

            // The selected watchlist wraps the current model, and a read-only one cannot be
            // removed.
            Assert.Same(popular, ((WatchlistViewModel)tab.SelectedWatchlist).Model);
            Assert.False(tab.SelectedWatchlist.IsRemovable);
            tab.EditSymbolsCommand.Execute();
            // Editing a read-only watchlist performs exactly one navigation, to a copy view model
            // made for "Popular".
            Assert.Equal("Popular", ((IDuplicatePopularMarketWatchlistViewModel)Assert.Single(ProxyFake.Of(_navigation).CallsOf("Navigate"))[0]).Name);

            // The returned promise never completes, so creating a watchlist has no follow-up in
            // this test.
            ProxyFake.Of(_manager).Methods["CreateWatchlist"] = args => ProxyFake.Of<IPromise<ValuePromiseResult<IDynamicWatchlistModel>>>();
            tab.CreateWatchlistCommand.Execute();
            // The existing names are "Popular" and "Watchlist 1", so the first free default name
            // is "Watchlist 2".
            Assert.Equal("Watchlist 2", Assert.Single(ProxyFake.Of(_manager).CallsOf("CreateWatchlist"))[0]);
        }

        [Fact]
        public void Copying_a_read_only_watchlist_needs_a_name_no_watchlist_has()
        {
            var popular = ProxyFake.Of<IWatchlistModel>(new { Name = "Popular", IsEditable = false, Symbols = new[] { "EURUSD", "GBPUSD" } });
            _all.ResetItems(new IWatchlistModel[] { popular, Own("Mine") });
            var promise = ProxyFake.Of<IPromise<ValuePromiseResult<IDynamicWatchlistModel>>>();
            ProxyFake.Of(_manager).Methods["CreateWatchlist"] = args => promise;
            var current = ProxyFake.Of<ICurrentWatchlistRepository>();
            var vm = new DuplicatePopularMarketWatchlistViewModel(popular, ProxyFake.Of<IAllWatchlistRepository>(new { Items = (IResettableRepositoryItems<IWatchlistModel>)_all }),
                                                                  current, _manager, ProxyFake.Of<IWatchlistDuplicatedNotificationService>(), _navigation, MainThread());

            // An empty name keeps submit disabled.
            Assert.False(vm.SubmitCommand.CanExecute());
            vm.Name = " mine ";
            // " mine " still collides with "Mine", so the check ignores surrounding spaces and
            // letter case.
            Assert.False(vm.SubmitCommand.CanExecute());
            vm.Name = "Majors";
            vm.SubmitCommand.Execute();

            var call = Assert.Single(ProxyFake.Of(_manager).CallsOf("CreateWatchlist"));
            // CreateWatchlist receives the new name, then the broker, then the source's symbols.
            Assert.Equal(new object[] { "Majors", "broker" }, call.Take(2));
            Assert.Equal(new[] { "EURUSD", "GBPUSD" }, call[2]);
            var copy = Own("Majors");
            // Only when the promise completes with success does the copy become the current
            // watchlist.
            ProxyFake.Of(promise).Raise("Completed", ValuePromiseResult.Success(copy));
            Assert.Same(copy, ProxyFake.Of(current).Values["Current"]);
        }

        [Fact]
        public void A_watchlist_row_counts_its_symbols_open_positions_and_explains_a_closed_market()
        {
            var item = ProxyFake.Of<IWatchlistSymbolItem>(new { Name = "EURUSD", SymbolState = SymbolState.TradingEnabledAndMarketClose });
            var row = new WatchlistSymbolViewModel(ProxyFake.Of<IWatchlistSymbolWrapper>(new { WatchlistSymbolItem = item }), Rows());
            var changed = 0;
            // Counts only PositionsCount notifications, so that the test can show one batch raises
            // a single change.
            row.PropertyChanged += (s, e) => changed += e.PropertyName == nameof(row.PositionsCount) ? 1 : 0;

            // Two of the three positions are on EURUSD, which gives a count of 2 from one AddRange
            // and one notification.
            _positions.AddRange(new[] { Position("EURUSD"), Position("GBPUSD"), Position("EURUSD") });

            Assert.Equal(2, row.PositionsCount);
            Assert.Equal(1, changed);
            // Buying is disabled while the state is TradingEnabledAndMarketClose.
            Assert.False(row.BuyCommand.CanExecute());
            row.DescribeSymbolStateCommand.Execute();
            var dialog = Assert.IsType<Mobile.ViewModels.Dialogs.ModelessConfirmationDialogFragmentViewModel>(Assert.Single(ProxyFake.Of(_navigation).CallsOf("Navigate"))[0]);
            // The explanation dialog uses the symbol name as its title and the state's tooltip as
            // its content.
            Assert.Equal(("EURUSD", SymbolState.TradingEnabledAndMarketClose.ToToolTip()), (dialog.Title, dialog.Content));
        }

        private static IPosition Position(string symbol) => ProxyFake.Of<IPosition>(new { Symbol = ProxyFake.Of<ISymbol>(new { Name = symbol }) });

        /// <summary>
        /// Every symbol is placed in the given category, so the tree groups it under that
        /// category's asset class.
        /// </summary>
        private static ILightSymbol Symbol(long id, string name, string description, ISymbolCategory category)
            => new LightSymbol(id, name, description, true, false, id, null, category, null);

        [Fact]
        public void Symbols_ticked_and_unticked_in_the_tree_are_written_to_the_watchlist_on_apply()
        {
            var assetClass = ProxyFake.Of<IAssetClass>(new { Id = 1L, Name = "Forex" });
            var category = ProxyFake.Of<ISymbolCategory>(new { Id = 5L, Name = "Majors", AssetClass = assetClass });
            var symbols = new RepositoryItemsCollection<ILightSymbol>(new[] { Symbol(1, "EURUSD", "Euro vs US Dollar", category), Symbol(2, "GBPUSD", "Pound vs US Dollar", category) });
            var watchlist = Own("Mine", "EURUSD");
            var vm = new FindAndAddSymbolTreeViewModel(watchlist, ProxyFake.Of<ILazyLightSymbolRepository>(new { IsReady = true, EnabledSymbols = (IRepositoryItems<ILightSymbol>)symbols }),
                                                       _manager, _navigation, ProxyFake.Of<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>(new { Symbol = "symbol" }), MainThread(),
                                                       Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

            // At first the tree shows only the asset class; expanding it puts the category at
            // index 1, and expanding that adds the symbol rows.
            var forex = Assert.IsType<AssetClassViewModel>(Assert.Single(vm.GroupedSymbols));
            forex.ToggleIsExpandedCommand.Execute();
            ((SymbolCategoryViewModel)vm.GroupedSymbols[1]).ToggleIsExpandedCommand.Execute();
            var rows = vm.GroupedSymbols.OfType<ILightSymbolViewModel>().ToList();
            // EURUSD is already in the watchlist, so it starts ticked and GBPUSD does not.
            Assert.Equal(new[] { true, false }, rows.Select(r => r.IncludableSymbolViewModel.IsIncluded));

            // "pound" matches only GBPUSD's description; filtering swaps the grouped tree for a
            // flat Symbols list.
            vm.FilterText = "pound";
            Assert.False(vm.AreGroupedSymbolsVisible);
            Assert.Equal("GBPUSD", Assert.Single(vm.Symbols).Name);
            // Ticks GBPUSD in the filtered list, then unticks EURUSD through its tree row, and
            // nothing is written until Apply.
            vm.Symbols[0].IncludableSymbolViewModel.ToggleIsIncludedCommand.Execute();
            rows[0].IncludableSymbolViewModel.ToggleIsIncludedCommand.Execute();
            vm.ApplyCommand.Execute();

            // Apply makes one add and one remove, with the symbol name at argument index 1, and
            // then navigates back once.
            Assert.Equal("GBPUSD", Assert.Single(ProxyFake.Of(_manager).CallsOf("AddSymbolToWatchlist"))[1]);
            Assert.Equal("EURUSD", Assert.Single(ProxyFake.Of(_manager).CallsOf("RemoveSymbolFromWatchlist"))[1]);
            Assert.Single(ProxyFake.Of(_navigation).CallsOf("GoBack"));
        }

        [Fact]
        public void Collapsing_a_group_takes_away_the_rows_of_its_expanded_subgroups_too()
        {
            var assetClass = ProxyFake.Of<IAssetClass>(new { Id = 1L, Name = "Forex" });
            var category = ProxyFake.Of<ISymbolCategory>(new { Id = 5L, Name = "Majors", AssetClass = assetClass });
            // The tree is built by hand, with plain strings as leaf rows and "after" as a second
            // root that follows the group.
            var root = new AssetClassViewModel(assetClass);
            var inner = new SymbolCategoryViewModel(category);
            inner.Children.Add("EURUSD");
            inner.Children.Add("GBPUSD");
            root.Children.Add(inner);
            var rows = new ExpandableTreeItems();
            rows.SetRoots(new object[] { root, "after" });

            root.IsExpanded = true;
            inner.IsExpanded = true;
            // Expanded rows are flattened depth-first: each group is followed by its children, and
            // then the next root.
            Assert.Equal(new object[] { root, inner, "EURUSD", "GBPUSD", "after" }, rows);

            root.IsExpanded = false;
            // Collapsing the root also takes away the inner group's rows, even though inner itself
            // stays expanded.
            Assert.Equal(new object[] { root, "after" }, rows);
            root.IsExpanded = true;
            // Expanding the root again brings back the inner group's rows as well, because inner
            // was still expanded, so all 5 rows return.
            Assert.Equal(5, rows.Count);
        }
    }
}
