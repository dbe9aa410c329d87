/*
 * Drives the app's market data services end to end against an in-process hub after a real sign-in:
 * symbol lookup, spot quote subscriptions, watchlists, market depth, symbol descriptions and chart
 * sources. xUnit builds a new instance for each test, so each test gets its own HubClient
 * container. That container records navigation, fakes the theme and seeds one user with one USD
 * account, and Dispose tears it down. Every use of the app's objects runs through the main
 * thread's ExecuteAsync. Results that arrive later are awaited either by polling with Until or by
 * turning Completed events into TaskCompletionSource tasks.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Common.Domain.SymbolDescription;
using Common.Domain.Trading.Positions;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Market
{
    /// <summary>Symbols, quotes and watchlists through the program's classes, against the hub stand-in (which also stands for the trading server).</summary>
    public class MarketDataTests : IDisposable
    {
        /// <summary>
        /// The recorder counts navigations, so a test can see through BackCount that a screen
        /// navigated back.
        /// </summary>
        private readonly App.Tests.ViewModels.Account.RecordingNavigationService _navigation = new App.Tests.ViewModels.Account.RecordingNavigationService();
        private readonly HubClient _client;
        private readonly MainThread _main;

        public MarketDataTests()
        {
            // The screens' navigation is the platform's: recorded here.
            _client = new HubClient(register: builder =>
            {
                // The register callback adds the recorder as the container's INavigationService
                // and a fake as its IThemeProvider. View models resolved from this container then
                // navigate through the recorder instead of a platform screen stack.
                builder.RegisterInstance<Mobile.ViewModels.Services.Navigation.INavigationService>(_navigation).As<Mobile.ViewModels.Services.Navigation.INavigationService>();
                builder.RegisterInstance(Fake<Common.Domain.Application.Themes.IThemeProvider>.Create()).As<Common.Domain.Application.Themes.IThemeProvider>();
            });
            _main = _client.Main;
            // The user and account must exist in the hub before SignedIn runs, because signing in
            // picks the hub's first account for this user.
            _client.Hub.AddUser("ann@example.com", "secret");
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        public void Dispose()
        {
            // Runs once per test, because xUnit creates a fresh instance of the class for every
            // test.
            _client.Dispose();
        }

        /// <summary>The app's container, signed in to the stand-in's first account.</summary>
        private async Task<HubClient> SignedIn()
        {
            // Sign-in is awaited to completion before the caller resolves any repository.
            await _client.SignIn();
            return _client;
        }

        /// <summary>
        /// Resolution runs on the main thread, as every other use of the app's objects in these
        /// tests does.
        /// </summary>
        private Task<T> Resolve<T>(HubClient container) where T : class => _main.ExecuteAsync(() => container.Resolve<T>());

        private async Task Until(Func<bool> done)
        {
            // Polls the condition on the main thread every 10 ms, for at most 1000 tries (about
            // ten seconds plus scheduling). For example, a condition that first holds on the third
            // poll ends the loop after two delays.
            for (var i = 0; i < 1000 && !await _main.ExecuteAsync(done); i++)
                await Task.Delay(10);
            // The condition is asserted once more after the loop, so running out of tries fails
            // the test instead of letting it continue.
            Assert.True(await _main.ExecuteAsync(done));
        }

        private async Task<ISymbol[]> Symbols(HubClient container, params string[] names)
        {
            var repository = await Resolve<ISymbolRepository>(container);
            var found = new TaskCompletionSource<ISymbol[]>();
            // The repository reports through a Completed event rather than a task, so the handler
            // completes the TaskCompletionSource with the found models as an array. The handler is
            // attached in the same main-thread call that starts the request.
            await _main.ExecuteAsync(() => repository.GetSeveralSymbolModelsByNames(names, PublicCancellationToken.None).Completed +=
                result => found.SetResult(result.SymbolModels.ToArray()));
            return await found.Task;
        }

        [Fact]
        public async Task After_signing_in_the_current_watchlist_is_the_popular_markets_and_its_subscribed_prices_move()
        {
            var container = await SignedIn();
            var current = await Resolve<ICurrentWatchlistRepository>(container);
            // The null-conditional keeps the poll from throwing while Current is still unset:
            // null?.Symbols.Length > 0 evaluates to false, so polling simply continues.
            await Until(() => current.IsReady && current.Current?.Symbols.Length > 0);
            Assert.Equal(PopularMarketsWatchlistModel.PopularMarketsKey, current.Current.Key);
            Assert.Equal(new[] { "EURUSD", "GBPUSD", "USDJPY", "XAUUSD" }, current.Current.Symbols);

            var symbols = await Symbols(container, current.Current.Symbols);
            var manager = await Resolve<ISpotQuoteSubscriptionManager>(container);
            // Subscribes all four watchlist symbols at once; IsReady is then awaited before any
            // price is read.
            await _main.ExecuteAsync(() => manager.SubscribeToSymbols(symbols));
            await Until(() => symbols.All(s => s.IsReady));
            // Snapshot of the bids, in the same order as symbols, for the movement check below.
            var first = await _main.ExecuteAsync(() => symbols.Select(s => s.Bid).ToArray());
            // Compares spreads rather than prices. For each symbol, the app's ask minus bid, cast
            // from decimal to double, must equal the hub's spot ask minus bid to six decimals.
            // This still holds if the prices themselves have ticked since the snapshot.
            Assert.All(symbols, s => Assert.Equal(_client.Hub.SpotPrice(s.Id).Ask - _client.Hub.SpotPrice(s.Id).Bid, (double) (s.Ask.Value.Value - s.Bid.Value.Value), 6));
            // Where's index overload compares each bid with first at the same position. The wait
            // ends as soon as any one symbol's bid differs from its snapshot.
            await Until(() => symbols.Select(s => s.Bid).Where((bid, i) => bid != first[i]).Any());
        }

        [Fact]
        public async Task A_watchlist_rows_symbol_is_subscribed_while_a_view_shows_the_row_and_the_row_tells_its_new_prices_and_chart()
        {
            var container = await SignedIn();
            var repository = await Resolve<ICurrentWatchlistSymbolRepository>(container);
            // Waits until all four rows exist and each has resolved its symbol model; the row
            // services and list below need those models.
            await Until(() => !repository.IsLoading && repository.Items.Count() == 4 && repository.Items.All(i => i.WatchlistSymbolItem.TryGetSymbolModel() != null));
            // Only the positions repository, the quote subscription manager, the main thread, the
            // UI dispatcher and the chart source repository are supplied; the remaining services
            // are passed as null.
            var rows = new WatchlistRowServices(null, await Resolve<IPositionRepository>(container), null, null, await Resolve<ISpotQuoteSubscriptionManager>(container), _main, _client.Resolve<IUIThreadDispatcher>(),
                                             chartSourceRepository: await Resolve<IChartSourceRepository>(container));
            var list = await _main.ExecuteAsync(() => new WatchlistSymbolListViewModel(repository, rows));
            await Until(() => list.Items.Count == 4);
            var subscribed = await Resolve<IIsSymbolSubscribedProvider>(container);
            var ids = await _main.ExecuteAsync(() => repository.Items.Select(i => i.WatchlistSymbolItem.TryGetSymbolModel().Id).ToArray());
            // Building the list view model alone subscribes nothing: no row symbol is subscribed
            // before a view listens.
            Assert.DoesNotContain(ids, id => subscribed.IsSubscribed(id));

            // The second row is shown: a view listens to it.
            var second = (System.ComponentModel.INotifyPropertyChanged) list.Items[1];
            var bids = 0;
            // Counts only Bid notifications; changes to other properties add zero.
            System.ComponentModel.PropertyChangedEventHandler shown = (_, e) => bids += e.PropertyName == nameof(IWatchlistSymbolViewModelBase.Bid) ? 1 : 0;
            await _main.ExecuteAsync(() => second.PropertyChanged += shown);
            // Two Bid changes after the handler is attached show that quotes are flowing for the
            // listened-to row.
            await Until(() => bids >= 2 && list.Items[1].Bid != null);
            // Its small chart: the day's hourly closes (the stand-in has two days of history), shown rows only.
            await Until(() => list.Items[1].ChartViewModel.Points.Count == 24);
            // The first row never had a listener, so its chart never loaded.
            Assert.False(list.Items[0].ChartViewModel.HasData);
            // Positions match ids: only index 1, the listened-to row, is subscribed.
            Assert.Equal(new[] { false, true, false, false }, await _main.ExecuteAsync(() => ids.Select(subscribed.IsSubscribed).ToArray()));

            // Scrolled away: no view listens, the symbol's quotes stop.
            await _main.ExecuteAsync(() => second.PropertyChanged -= shown);
            // Checked without waiting: removing the last handler releases the subscription at
            // once.
            Assert.False(await _main.ExecuteAsync(() => subscribed.IsSubscribed(ids[1])));
        }

        [Fact]
        public async Task A_symbol_ticked_in_the_symbol_tree_joins_the_watchlist_in_the_cloud_and_its_row_shows()
        {
            var container = await SignedIn();
            var watchlists = await Resolve<IWatchlistManagerService>(container);
            await Until(() => watchlists.IsReady);
            var created = new TaskCompletionSource<IDynamicWatchlistModel>();
            // The new watchlist starts with EURUSD only, and it becomes the current one before the
            // tree is built.
            await _main.ExecuteAsync(() => watchlists.CreateWatchlist("Mine", "", new[] { "EURUSD" }).Completed += r => created.SetResult(r.Value));
            var mine = await created.Task;
            var current = await Resolve<ICurrentWatchlistRepository>(container);
            await _main.ExecuteAsync(() => current.Current = mine);

            var tree = await _main.ExecuteAsync(() => new FindAndAddSymbolTreeViewModel(mine, container.Resolve<Common.Domain.Repositories.ILazyLightSymbolRepository>(), watchlists,
                _navigation, Fake<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>.Create(("get_Symbol", _ => "symbol")), _main, _client.Resolve<IUIThreadDispatcher>()));
            // Waits for loading to end with the four symbol groups in place.
            await Until(() => !tree.IsLoading && tree.GroupedSymbols.Count == 4);
            // The lowercase filter still matches BTCUSD, so filtering ignores case, and exactly
            // one symbol remains.
            tree.FilterText = "btc";
            Assert.Equal("BTCUSD", Assert.Single(tree.Symbols).Name);
            tree.Symbols[0].SelectCommand.Execute();
            // Applying the selection navigates back once, as BackCount shows.
            tree.ApplyCommand.Execute();
            Assert.Equal(1, _navigation.BackCount);

            var cloud = await Resolve<ICloudWatchlistRepository>(container);
            var rows = await Resolve<ICurrentWatchlistSymbolRepository>(container);
            // Single shows the cloud holds only the watchlist created here. The new symbol is
            // appended after EURUSD, and the current watchlist's rows pick it up.
            await Until(() => cloud.Watchlists.Single().Symbols.SequenceEqual(new[] { "EURUSD", "BTCUSD" })
                              && rows.Items.Select(r => r.WatchlistSymbolItem.Name).Contains("BTCUSD"));
        }

        [Fact]
        public async Task A_symbols_overview_has_its_tabs_and_its_cards_show_the_servers_data()
        {
            var container = await SignedIn();
            var euro = (await Symbols(container, "EURUSD")).Single();
            // The factory is resolved and called on the main thread with the found EURUSD model.
            var overview = await _main.ExecuteAsync(() => container.Resolve<ISymbolOverviewViewModelFactory>().Create(euro));

            // The five tab titles, in display order.
            Assert.Equal(new[] { "Info", "Positions", "Orders", "History", "Price alerts" }, overview.TabViewModelCollection.Select(t => t.Title));
            var main = Assert.IsAssignableFrom<SymbolOverviewMainTabViewModelBase>(overview.TabViewModelCollection[0]);
            // The description card only becomes visible once the server's description has arrived.
            await Until(() => main.SymbolOverviewSymbolDescriptionCardViewModel.IsVisible);
            Assert.Contains("EUR vs USD", main.SymbolOverviewSymbolDescriptionCardViewModel.DescriptionHtml);
            Assert.True(main.SymbolOverviewMarketDepthCardViewModel.IsEnabledForSymbol);
        }

        [Fact]
        public async Task A_symbol_stays_subscribed_while_one_subscription_holds_it_and_its_prices_stop_after_the_last()
        {
            var container = await SignedIn();
            var symbols = await Symbols(container, "EURUSD", "XAUUSD");
            var manager = await Resolve<ISpotQuoteSubscriptionManager>(container);
            var subscribed = await Resolve<IIsSymbolSubscribedProvider>(container);
            // Two subscriptions: the first holds both symbols, the second, through Skip(1), only
            // XAUUSD.
            var both = await _main.ExecuteAsync(() => manager.SubscribeToSymbols(symbols));
            var gold = await _main.ExecuteAsync(() => manager.SubscribeToSymbols(symbols.Skip(1)));
            // Waits until both symbols are subscribed and both have prices.
            await Until(() => subscribed.IsSubscribed(symbols[0].Id) && subscribed.IsSubscribed(symbols[1].Id) && symbols.All(s => s.IsReady));

            // Releasing the first subscription leaves EURUSD held by nothing, while XAUUSD is
            // still held by the second. The checks below run immediately, without waiting.
            await _main.ExecuteAsync(() => both.Unsubscribe());

            Assert.False(await _main.ExecuteAsync(() => subscribed.IsSubscribed(symbols[0].Id)));
            Assert.True(await _main.ExecuteAsync(() => subscribed.IsSubscribed(symbols[1].Id)));
            // Snapshot of the EURUSD bid at the moment its subscription ended.
            var euro = await _main.ExecuteAsync(() => symbols[0].Bid);
            var changes = 0;
            await _main.ExecuteAsync(() => symbols[1].QuotesChanged += _ => changes++);
            // Two gold quote changes prove ticks kept arriving after the release; the EURUSD bid
            // must still equal the snapshot.
            await Until(() => changes >= 2);
            Assert.Equal(euro, await _main.ExecuteAsync(() => symbols[0].Bid));
        }

        [Fact]
        public async Task A_watchlist_made_and_edited_is_kept_in_the_cloud_and_the_next_sign_in_finds_it()
        {
            var first = await SignedIn();
            var watchlists = await Resolve<IWatchlistManagerService>(first);
            await Until(() => watchlists.IsReady);
            var created = new TaskCompletionSource<IDynamicWatchlistModel>();
            await _main.ExecuteAsync(() => watchlists.CreateWatchlist("Mine", "", new[] { "EURUSD", "GBPUSD" }).Completed += r => created.SetResult(r.Value));
            var mine = await created.Task;
            await _main.ExecuteAsync(() =>
            {
                // Traces the edits: [EURUSD, GBPUSD] becomes [EURUSD, GBPUSD, XAUUSD] when XAUUSD
                // is added. Moving XAUUSD before EURUSD gives [XAUUSD, EURUSD, GBPUSD], and
                // removing GBPUSD leaves [XAUUSD, EURUSD].
                watchlists.AddSymbolToWatchlist(mine, "XAUUSD");
                watchlists.MoveSymbolInWatchlistBefore(mine, "XAUUSD", "EURUSD");
                watchlists.RemoveSymbolFromWatchlist(mine, "GBPUSD");
                watchlists.RenameWatchlist(mine, "Metals first");
            });
            // The local model shows the edits at once, before any round trip to the cloud.
            Assert.Equal(new[] { "XAUUSD", "EURUSD" }, await _main.ExecuteAsync(() => mine.Symbols));

            // Another sign-in (the app on another device) reads them from the cloud.
            var next = await SignedIn();
            var cloud = await Resolve<ICloudWatchlistRepository>(next);
            // Count of one shows that only the created watchlist is stored in the cloud. The new
            // name and order must both be read back.
            await Until(() => cloud.IsReady && cloud.Watchlists.Count == 1 && cloud.Watchlists.Single().Name == "Metals first"
                && cloud.Watchlists.Single().Symbols.SequenceEqual(new[] { "XAUUSD", "EURUSD" }));
        }

        [Fact]
        public async Task The_market_depth_of_a_subscribed_symbol_has_levels_on_both_sides_of_its_prices_and_follows_them()
        {
            var container = await SignedIn();
            var gold = (await Symbols(container, "XAUUSD")).Single();
            var depth = await Resolve<IMarketDepthRepository>(container);
            var subscriptions = await Resolve<IMarketDepthSubscriptionManager>(container);
            var quotes = await Resolve<ISpotQuoteSubscriptionManager>(container);
            // The depth views for both sides exist before the subscription, so they fill from
            // incoming depth events.
            var (bids, asks) = await _main.ExecuteAsync(() =>
                (depth.GetMarketDepthForSymbol(gold, MarketDepthQuoteType.Bid), depth.GetMarketDepthForSymbol(gold, MarketDepthQuoteType.Ask)));
            // Subscribes quotes as well as depth, so the symbol's prices exist to compare with the
            // depth. The lambda returns the depth subscription's result.
            await _main.ExecuteAsync(() => { quotes.SubscribeToSymbols(new[] { gold }); return subscriptions.Subscribe(gold); });
            await Until(() => gold.IsReady && bids.MarketDepthItems.Count() == 5 && asks.MarketDepthItems.Count() == 5);

            // The best bid and ask of the depth are the symbol's prices; the depth's levels stay five a side as prices move.
            await Until(() => bids.MarketDepthItems.Max(i => i.Price.Value) == gold.Bid.Value.Value && asks.MarketDepthItems.Min(i => i.Price.Value) == gold.Ask.Value.Value);
            // The book is not crossed: every bid level is below the lowest ask.
            Assert.True(await _main.ExecuteAsync(() => bids.MarketDepthItems.All(b => b.Price.Value < asks.MarketDepthItems.Min(a => a.Price.Value))));
        }

        [Fact]
        public async Task Depth_events_reach_the_app_in_the_order_their_deleted_entries_assume_while_subscriptions_meet_the_price_ticks()
        {
            var container = await SignedIn();
            var gold = (await Symbols(container, "XAUUSD")).Single();
            var depth = await Resolve<IMarketDepthRepository>(container);
            var subscriptions = await Resolve<IMarketDepthSubscriptionManager>(container);
            var (bids, asks) = await _main.ExecuteAsync(() =>
                (depth.GetMarketDepthForSymbol(gold, MarketDepthQuoteType.Bid), depth.GetMarketDepthForSymbol(gold, MarketDepthQuoteType.Ask)));

            // Each forced subscription is answered with the whole depth, which deletes the entries sent before; asked for over
            // more than a price tick, so that a tick's depth falls among the answers.
            for (var i = 0; i < 120; i++)
            {
                // 120 forced subscriptions, 10 ms apart, span at least 1.2 s, overlapping price
                // ticks.
                await _main.ExecuteAsync(() => subscriptions.Subscribe(gold.Id, true));
                await Task.Delay(10);
            }
            // Leaves a second for the last full answers to arrive.
            await Task.Delay(1000);
            // Still five levels a side and not crossed. Each full answer replaced the entries
            // before it, even where a tick's depth arrived between answers.
            Assert.Equal((5, 5, true), await _main.ExecuteAsync(() => (bids.MarketDepthItems.Count(), asks.MarketDepthItems.Count(),
                bids.MarketDepthItems.Max(b => b.Price.Value) < asks.MarketDepthItems.Min(a => a.Price.Value))));
        }

        [Fact]
        public async Task A_symbols_description_comes_from_the_server()
        {
            var container = await SignedIn();
            var euro = (await Symbols(container, "EURUSD")).Single();
            var descriptions = await Resolve<ISymbolDescriptionRepository>(container);
            var result = new TaskCompletionSource<SymbolDescriptionResult>();
            // Passes a default cancellation token; the Completed event is bridged to a task as in
            // Symbols.
            await _main.ExecuteAsync(() => descriptions.GetAsync(euro.Id, default).Completed += r => result.SetResult(r));

            var description = (await result.Task).SymbolDescription;
            Assert.Equal(euro.Id, description.SymbolId);
            Assert.Contains("EUR vs USD", description.DescriptionHtml);
        }

        /// <summary>Reads a token's bars.</summary>
        private sealed class Bars : IChartSourceCommand
        {
            /// <summary>
            /// Starts empty, and Handle replaces the array instead of appending. Each InvokeCommand
            /// therefore takes a fresh snapshot of the token's bars.
            /// </summary>
            public TrendBar[] Items = Array.Empty<TrendBar>();
            public void Handle(TrendBarsSourceData data) => Items = data.TrendBars.ToArray();
            /// <summary>
            /// Tick data is ignored; only bars are read.
            /// </summary>
            public void Handle(TicksSourceData ticksSourceData) { }
        }

        [Fact]
        public async Task Chart_bars_come_from_the_walk_and_the_live_bar_follows_the_quotes()
        {
            var container = await SignedIn();
            var source = await Resolve<IChartSourceRepository>(container);
            // An hourly EURUSD token; it is loaded before its bars are read.
            var hourly = await _main.ExecuteAsync(() => source.CreateToken("EURUSD", new StandardTimeFramePeriod(TimeFrame.Hour)));
            await Until(() => hourly.IsInitialLoaded);
            var bars = new Bars();
            await _main.ExecuteAsync(() => hourly.InvokeCommand(bars));
            // Two days of history: 48 or 49 hourly bars, each an hour after the one before, its prices within its high and low.
            Assert.InRange(bars.Items.Length, 48, 50);
            // Skip(1).Zip(Items) pairs each bar with the one before it: (Items[1], Items[0]),
            // (Items[2], Items[1]) and so on. First is the later bar, so for 10:00 and 09:00 the
            // difference is one hour.
            Assert.All(bars.Items.Skip(1).Zip(bars.Items), p => Assert.Equal(TimeSpan.FromHours(1), p.First.OpenDateTime.DateTime - p.Second.OpenDateTime.DateTime));
            // Each bar's open and close lie within its low and high, and every bar has ticks.
            Assert.All(bars.Items, b => Assert.True(b.Low <= Math.Min(b.Open, b.Close) && b.High >= Math.Max(b.Open, b.Close) && b.TickVolume > 0));

            // The live bar: each new bid is the last bar's close.
            var symbol = (await Symbols(container, "EURUSD"))[0];
            var updates = 0;
            await _main.ExecuteAsync(() => hourly.LiveDataUpdated += (_, _) => updates++);
            // Two live updates ensure a quote has moved the last bar since it was loaded.
            await Until(() => updates >= 2);
            await _main.ExecuteAsync(() =>
            {
                // The bars and the bid are read in one main-thread call, so no other main-thread
                // work runs between the two reads.
                hourly.InvokeCommand(bars);
                Assert.Equal((double) symbol.Bid.Value.Value, bars.Items[^1].Close, 6);
            });

            // One-minute bars: a request gives the latest 300, older history comes on demand.
            var minutes = await _main.ExecuteAsync(() => source.CreateToken("EURUSD", new StandardTimeFramePeriod(TimeFrame.Minute)));
            await Until(() => minutes.IsInitialLoaded);
            var first = await _main.ExecuteAsync(() => minutes.Count);
            // The first request gives BarsPerRequest bars, or one more if a new minute's bar
            // opened while loading.
            Assert.InRange(first, ChartSourceRepository.BarsPerRequest, ChartSourceRepository.BarsPerRequest + 1); // a live bar may have opened
            var loaded = -1;
            // The handler is attached in the same call and before the history load starts.
            await _main.ExecuteAsync(() => { minutes.HistoryLoaded += n => loaded = n; minutes.LoadHistoryAsync(); });
            // Starting from -1 lets the wait end even when the event reports zero bars.
            await Until(() => loaded >= 0);
            Assert.Equal(ChartSourceRepository.BarsPerRequest, loaded);
            // The count grew by at least a page; a live bar may have added one more.
            Assert.True(await _main.ExecuteAsync(() => minutes.Count) >= first + ChartSourceRepository.BarsPerRequest);
            // Both tokens are disposed on the main thread when the test ends.
            await _main.ExecuteAsync(() => { hourly.Dispose(); minutes.Dispose(); });
        }
    }
}
