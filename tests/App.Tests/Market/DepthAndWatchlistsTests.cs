/*
 * Drives a symbol's market depth page and the user's watchlists through the program's view models,
 * with HubClient instances as devices. The constructor builds the first device, which creates and
 * owns the hub, and adds the user and an account; Device adds further devices on that hub, each
 * with a fake navigation service that records every navigated view model in one shared list.
 * Commands run on the UI dispatcher through Tap, UI collections are read through OnUI,
 * repositories are read on the main thread through OnMain, and Until polls for changes that need a
 * round trip to the server. One depth test feeds hand-made depth models in place of the server's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Domain.Trading;
using Common.Domain.CId.Watchlist;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Market
{
    /// <summary>
    /// A symbol's market depth and the user's watchlists (create, copy, edit, remove) through the program's view models,
    /// against the hub stand-in (which also stands for the trading server); the screens' commands run on the client's UI thread.
    /// </summary>
    public class DepthAndWatchlistsTests : IDisposable
    {
        /// <summary>
        /// The first device's UI dispatcher; Tap and OnUI use it for every command and read.
        /// </summary>
        private readonly IUIThreadDispatcher _ui;
        /// <summary>
        /// Filled from any device's navigation calls, which can come from other threads, so it is
        /// always read and written under its own lock.
        /// </summary>
        private readonly List<object> _navigated = new List<object>();
        private readonly HubClient _client;
        /// <summary>
        /// The first device owns the hub the later ones connect to.
        /// </summary>
        private readonly List<HubClient> _devices = new List<HubClient>();

        public DepthAndWatchlistsTests()
        {
            // The list is still empty here, so this device gets a hub of its own.
            _client = Device();
            _ui = _client.Resolve<IUIThreadDispatcher>();
            _client.Hub.AddUser("ann@example.com", "secret");
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        public void Dispose()
        {
            // In reverse, so the first device, which disposes the hub, goes after the devices
            // still using it.
            foreach (var device in _devices.AsEnumerable().Reverse())
                device.Dispose();
        }

        /// <summary>The app on a device of its own: the first gets the stand-in, the others sign in to the same one.</summary>
        private HubClient Device()
        {
            var navigation = Fake.Of<INavigationService>();
            // Records the first argument, the view model navigated to, and returns null.
            Fake.Get(navigation).Answers["Navigate"] = a => { lock (_navigated) _navigated.Add(a[0]); return null; };
            // The first device passes null and so gets a new hub; each later one gets the first
            // device's hub.
            var device = new HubClient(_devices.FirstOrDefault()?.Hub, register: builder =>
            {
                builder.RegisterInstance(navigation).As<INavigationService>();
                builder.RegisterInstance(Fake.Of<Common.Domain.Application.Themes.IThemeProvider>()).As<Common.Domain.Application.Themes.IThemeProvider>();
            });
            _devices.Add(device);
            return device;
        }

        /// <summary>
        /// The latest navigated view model of that type, or null when none was recorded.
        /// </summary>
        private T Navigated<T>() where T : class
        {
            lock (_navigated)
                return _navigated.OfType<T>().LastOrDefault();
        }

        /// <summary>A command as the view runs it: on the UI thread.</summary>
        private Task Tap(Action command) => _ui.ExecuteAsync(command);

        /// <summary>
        /// Blocks until the read has run on the UI thread.
        /// </summary>
        private T OnUI<T>(Func<T> read) => _ui.ExecuteAsync(read).Result;

        private async Task<ISymbol> Symbol(string name)
        {
            var found = new TaskCompletionSource<ISymbol>();
            // The lookup reports through Completed, so a TaskCompletionSource turns it into
            // something to await; the lambda returns 0 only because OnMain takes a Func.
            _client.OnMain(() => { _client.Resolve<ISymbolRepository>().GetSymbolModelByName(name, PublicCancellationToken.None).Completed += r => found.SetResult(r.SymbolModel); return 0; });
            return await found.Task;
        }

        [Fact]
        public async Task The_overviews_depth_card_opens_the_depth_page_with_the_servers_levels_best_first_and_they_follow_the_price()
        {
            await _client.SignIn();
            var gold = await Symbol("XAUUSD");
            var overview = _client.OnMain(() => _client.Resolve<ISymbolOverviewViewModelFactory>().Create(gold));
            // The first tab is the regular-trade main tab holding the depth card.
            var card = ((SymbolOverviewRegularTradeMainTabViewModel) overview.TabViewModelCollection[0]).SymbolOverviewMarketDepthCardViewModel;

            await Tap(() => card.NavigateToMarketDepthPageCommand.Execute());
            var page = Navigated<MarketDepthPageViewModel>();
            var rows = page.CollectionViewModel.UIThreadCollection;
            // Waits until five rows exist with both a bid and an ask price.
            await Until(() => OnUI(() => rows.Count == 5 && rows.All(r => r.BidViewModel.Price.HasValue && r.AskViewModel.Price.HasValue)));

            // Five levels a side, one step apart, the best (highest bid, lowest ask) first, sizes growing away from the price.
            var levels = OnUI(() => rows.ToList());
            // Zip pairs each level with the one before it (First is the later level): bids fall by
            // this step row by row while asks rise by it.
            var step = levels[0].BidViewModel.Price.Value.Value - levels[1].BidViewModel.Price.Value.Value;
            Assert.True(step > 0);
            Assert.All(levels.Skip(1).Zip(levels), p => Assert.Equal(step, p.Second.BidViewModel.Price.Value.Value - p.First.BidViewModel.Price.Value.Value));
            Assert.All(levels.Skip(1).Zip(levels), p => Assert.Equal(step, p.First.AskViewModel.Price.Value.Value - p.Second.AskViewModel.Price.Value.Value));
            Assert.True(levels[0].BidViewModel.Price.Value.Value < levels[0].AskViewModel.Price.Value.Value);
            Assert.Equal(levels.Select(l => l.AskViewModel.Volume), levels.Select(l => l.BidViewModel.Volume));
            // Each ratio is the volume over the largest volume, so the first level holds a fifth
            // of the last one's.
            Assert.Equal(new decimal?[] { 0.2m, 0.4m, 0.6m, 0.8m, 1m }, levels.Select(l => l.AskViewModel.RatioBetweenVolumeAndMaxVolume));

            // The levels move with the price while the page lives.
            var best = levels[0].BidViewModel.Price.Value.Value;
            // Up to 20 seconds for the best bid to move away from the price read above.
            await Until(() => OnUI(() => rows.Count == 5 && rows[0].BidViewModel.Price is { } price && price.Value != best), 20);
            page.Dispose();
            overview.Dispose();
        }

        [Fact]
        public async Task Entries_at_one_price_are_one_level_whose_volume_is_their_sum_and_a_deleted_entry_leaves_it()
        {
            var digits = new DigitsInfo(2, 1);
            var symbol = Fake.Of<ISymbol>(("Id", 7L), ("Name", "XAUUSD"), ("DigitsInfo", digits));
            // Bids are ordered highest first by a reversed comparer, asks lowest first.
            var bids = new MarketDepthModel(symbol, Comparer<decimal>.Create((a, b) => b.CompareTo(a)));
            var asks = new MarketDepthModel(symbol, Comparer<decimal>.Default);
            var repository = Fake.Of<IMarketDepthRepository>();
            // The second argument picks the side, so the page reads the matching model.
            Fake.Get(repository).Answers["GetMarketDepthForSymbol"] = a => (MarketDepthQuoteType) a[1] == MarketDepthQuoteType.Bid ? bids : asks;
            var page = _client.OnMain(() => new MarketDepthPageViewModel(symbol, repository, Fake.Of<IMarketDepthSubscriptionManager>(), _client.Main, _ui));
            var rows = page.CollectionViewModel.UIThreadCollection;

            _client.OnMain(() =>
            {
                // Entries 1 and 3 share 2359.9, giving one level of 3 + 4 = 7; entry 2 at 2360 is
                // the best bid; the single ask fills only the first row.
                bids.UpdateMarketDepth(new DepthEvent(new[] { new DepthQuote(1, 2359.9m, 3), new DepthQuote(2, 2360m, 1), new DepthQuote(3, 2359.9m, 4) }, null));
                asks.UpdateMarketDepth(new DepthEvent(new[] { new DepthQuote(4, 2360.3m, 2) }, null));
                return 0;
            });
            await Until(() => OnUI(() => rows.Count == 2));
            Assert.Equal(new[] { (2360m, "1"), (2359.9m, "7") }, OnUI(() => rows.Select(r => (r.BidViewModel.Price.Value.Value, r.BidViewModel.Volume)).ToList()));
            // The best bid's volume 1 over the largest level's 7.
            Assert.Equal(1m / 7, OnUI(() => rows[0].BidViewModel.RatioBetweenVolumeAndMaxVolume));
            Assert.Null(OnUI(() => rows[1].AskViewModel.Price));

            // Deleting id 3 takes its 4 out of the 2359.9 level, which drops to 3; id 4 is an ask
            // entry and this update goes to the bids.
            _client.OnMain(() => { bids.UpdateMarketDepth(new DepthEvent(Array.Empty<DepthQuote>(), new ulong[] { 3, 4 })); return 0; });
            await Until(() => OnUI(() => rows.Count == 2 && rows[1].BidViewModel.Volume == "3"));
            // Now 1 over the new largest volume 3.
            Assert.Equal(1m / 3, OnUI(() => rows[0].BidViewModel.RatioBetweenVolumeAndMaxVolume));
        }

        [Fact]
        public async Task The_overviews_star_adds_the_symbol_to_the_current_watchlist_and_takes_it_out_the_popular_list_stays_and_the_status_icon_tells_its_state()
        {
            await _client.SignIn();
            var tab = await Tab(_client);
            var current = _client.Resolve<ICurrentWatchlistRepository>();
            var gold = await Symbol("XAUUSD");
            var overview = _client.OnMain(() => _client.Resolve<ISymbolOverviewViewModelFactory>().Create(gold));
            var info = ((SymbolOverviewRegularTradeMainTabViewModel) overview.TabViewModelCollection[0]).SymbolOverviewMainCardViewModel.SymbolTradeHeaderViewModel.InfoViewModel;
            bool Starred() => _client.OnMain(() => info.IsBelongsToCurrentWatchlist);

            // The popular markets cannot be edited: the star stays lit and the list as it was.
            Assert.True(Starred());
            await Tap(() => info.ManageSymbolInWatchlistsCommand.Execute());
            // An empty job queued on the main thread waits until work the command queued there has
            // run before checking.
            await _client.Main.ExecuteAsync(() => { });
            Assert.True(Starred());
            Assert.Contains("XAUUSD", _client.OnMain(() => current.Current.Symbols));

            // The new watchlist becomes the current one, and since it is empty the star goes out.
            await Tap(() => tab.CreateWatchlistCommand.Execute());
            await Until(() => _client.OnMain(() => current.Current.Name == "Watchlist 1"));
            Assert.False(Starred());
            await Tap(() => info.ManageSymbolInWatchlistsCommand.Execute());
            // Cloud reads the cloud repository, so this also waits for the change to reach the
            // server.
            await Until(() => Starred() && Cloud(_client, "Watchlist 1")?.SequenceEqual(new[] { "XAUUSD" }) == true);
            await Until(() => OnUI(() => tab.WatchlistSymbolList.Items.Select(i => i.SymbolName).SequenceEqual(new[] { "XAUUSD" })));
            await Tap(() => info.ManageSymbolInWatchlistsCommand.Execute());
            await Until(() => !Starred() && Cloud(_client, "Watchlist 1")?.Length == 0);

            // The status icon's command opens a modeless dialog titled with the symbol and holding
            // its state's tooltip.
            await Tap(() => info.DescribeSymbolStateCommand.Execute());
            var dialog = Navigated<ModelessConfirmationDialogFragmentViewModel>();
            Assert.Equal(("XAUUSD", SymbolState.TradingEnabledAndMarketOpen.ToToolTip()), (dialog.Title, dialog.Content));
            overview.Dispose();
        }

        private static async Task<WatchlistTabViewModel> Tab(HubClient device)
        {
            var tab = device.Resolve<WatchlistTabViewModel>();
            // Waits until the watchlists have loaded and at least one exists.
            await Until(() => device.OnMain(() => tab.WatchlistsAreReady && tab.Watchlists.Count > 0));
            return tab;
        }

        /// <summary>
        /// Null when no watchlist has that name, otherwise its symbols in order.
        /// </summary>
        private static string[] Cloud(HubClient device, string name) =>
            device.OnMain(() => device.Resolve<ICloudWatchlistRepository>().Watchlists.FirstOrDefault(w => w.Name == name)?.Symbols);

        [Fact]
        public async Task A_created_watchlist_becomes_the_current_one_another_device_finds_it_and_it_is_gone_there_once_removed()
        {
            await _client.SignIn();
            var tab = await Tab(_client);
            var current = _client.Resolve<ICurrentWatchlistRepository>();

            await Tap(() => tab.CreateWatchlistCommand.Execute());
            await Until(() => _client.OnMain(() => current.Current.Name == "Watchlist 1"));
            // Two lists: the popular markets and the new one.
            await Until(() => OnUI(() => tab.SelectedWatchlist?.Name == "Watchlist 1" && tab.Watchlists.Count == 2));

            // A second device signs in to the same hub as the same user and finds the new, still
            // empty list.
            var other = Device();
            await other.SignIn();
            await Until(() => Cloud(other, "Watchlist 1")?.Length == 0);

            var mine = OnUI(() => tab.SelectedWatchlist);
            Assert.True(mine.IsRemovable);
            await Tap(() => mine.RemoveWatchlistCommand.Execute());
            // Removing the current list makes the popular markets current again.
            await Until(() => OnUI(() => tab.Watchlists.Count == 1) && _client.OnMain(() => current.Current.Key == PopularMarketsWatchlistModel.PopularMarketsKey));
            await Until(() => other.OnMain(() => other.Resolve<ICloudWatchlistRepository>().Watchlists.Count == 0));
        }

        [Fact]
        public async Task A_copied_popular_markets_list_edited_loses_a_symbol_and_moves_another_and_the_users_other_device_sees_it()
        {
            await _client.SignIn();
            var other = Device();
            await other.SignIn();
            var tab = await Tab(_client);

            // The read-only list asks to be copied under a new name first.
            await Tap(() => tab.EditSymbolsCommand.Execute());
            var copy = Navigated<IDuplicatePopularMarketWatchlistViewModel>();
            await Tap(() => { copy.Name = "Majors"; copy.SubmitCommand.Execute(); });
            await Until(() => OnUI(() => tab.SelectedWatchlist?.Name == "Majors"));
            // The copy holds the popular list's four symbols.
            await Until(() => Cloud(other, "Majors")?.Length == 4);

            await Tap(() => tab.EditSymbolsCommand.Execute());
            var edit = Navigated<EditWatchlistViewModel>();
            await Until(() => OnUI(() => edit.Items.Count == 4));
            Assert.Equal(new[] { "EURUSD", "GBPUSD", "USDJPY", "XAUUSD" }, OnUI(() => edit.Items.Select(i => i.SymbolName).ToArray()));

            // EURUSD taken out stays as an unticked row; XAUUSD dragged above GBPUSD (the drag ends on the main thread).
            await Tap(() => edit.Items[0].IncludableSymbolViewModel.ToggleIsIncludedCommand.Execute());
            // The cloud list drops EURUSD while the editor still shows four rows, the unticked one
            // included.
            await Until(() => Cloud(other, "Majors")?.Length == 3);
            Assert.Equal(4, OnUI(() => edit.Items.Count));
            // Moves the row at index 3, XAUUSD, to index 1; the cloud order leaves out the
            // unticked EURUSD.
            _client.OnMain(() => { edit.Move(3, 1); return 0; });
            await Until(() => Cloud(other, "Majors")?.SequenceEqual(new[] { "XAUUSD", "GBPUSD", "USDJPY" }) == true);
            await Until(() => OnUI(() => edit.Items.Select(i => i.SymbolName).SequenceEqual(new[] { "EURUSD", "XAUUSD", "GBPUSD", "USDJPY" })));

            // Back on the watchlist tab: the rows are the edited list's.
            edit.Dispose();
            await Until(() => OnUI(() => tab.WatchlistSymbolList.Items.Select(i => i.SymbolName).SequenceEqual(new[] { "XAUUSD", "GBPUSD", "USDJPY" })));
        }
    }
}
