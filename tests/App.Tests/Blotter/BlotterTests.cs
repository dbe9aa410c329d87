/*
 * Exercises the blotter, economic calendar, sentiment and notification classes against a hub
 * client built for each test and disposed after it. Each test first adds users, accounts and feed
 * data to the hub, signs in, then uses Until to wait for the repositories to reach the expected
 * state. Repository work runs on the client's main thread through OnMain, which takes a function,
 * so bodies that only act return 0. The last tests call the static item and notification builders
 * directly with protobuf events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Domain.Trading;
using App.Tests.Identity;
using App.Tests.ViewModels.Account;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.FxStreetNews;
using Common.Domain.CId.Sentiments;
using Common.Domain.Connection;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Common.Domain.Sizes;
using Common.Domain.Traders;
using Common.Domain.User;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Symbols.Aliases;
using Common.Domain.Trading.Signals;
using Common.Domain.Trading.Signals.TradingCentral;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Services.Navigation;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Blotter
{
    /// <summary>The blotter's feed, the economic calendar and the sentiment through the program's classes against the hub stand-in; which trading event raises which notification.</summary>
    public class BlotterTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so hub data and repositories never carry
        /// over from one test to the next.
        /// </summary>
        private readonly HubClient _client;
        /// <summary>
        /// The navigation answer adds to this list under a lock, because Navigate may run on the
        /// client's thread while the test reads the list.
        /// </summary>
        private readonly List<object> _navigated = new List<object>();

        public BlotterTests()
        {
            var navigation = Fake.Of<INavigationService>();
            // Every Navigate call records its first argument, the view model being navigated to,
            // and returns null.
            Fake.Get(navigation).Answers["Navigate"] = a => { lock (_navigated) _navigated.Add(a[0]); return null; };
            // The register callback adds the navigation, theme, in-memory settings storage and
            // colour selection instances to the client's container.
            _client = new HubClient(register: builder =>
            {
                builder.RegisterInstance(navigation).As<INavigationService>();
                builder.RegisterInstance(Fake.Of<Common.Domain.Application.Themes.IThemeProvider>()).As<Common.Domain.Application.Themes.IThemeProvider>();
                builder.RegisterInstance<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>(new ViewModels.Account.SettingsAndDialogTests.MemoryStorage())
                    .As<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>();
                builder.RegisterInstance(Fake.Of<Mobile.ViewModels.Dialogs.ColorPicker.IColorSelectionService>()).As<Mobile.ViewModels.Dialogs.ColorPicker.IColorSelectionService>();
            });
            _client.Hub.AddUser("ann@example.com", "secret");
            // One USD account with a balance of 10000, which the trade and funds tests draw on.
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        public void Dispose() => _client.Dispose();

        private async Task SignIn()
        {
            // Finishing the login call is not taken as the end of sign-in; the server's state is
            // then polled on the main thread until it reports Authenticated.
            await _client.Manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _client.OnMain(() => _client.Manager.Server.State == ConnectionState.Authenticated));
        }

        private async Task<ISymbol> Symbol(string name)
        {
            var found = new TaskCompletionSource<ISymbol>();
            // The lookup is started on the main thread and reports through a Completed callback;
            // the TaskCompletionSource turns that callback into an awaitable result.
            _client.OnMain(() => { _client.Resolve<ISymbolRepository>().GetSymbolModelByName(name, PublicCancellationToken.None).Completed += r => found.SetResult(r.SymbolModel); return 0; });
            return await found.Task;
        }

        /// <summary>Buys 10,000 units of the symbol through the trading command service and waits for the command's end.</summary>
        private async Task BuyTenThousand(ISymbol symbol)
        {
            var done = new TaskCompletionSource<ITradeCommand>();
            _client.OnMain(() =>
            {
                // The 10000 units are turned into a size using the symbol's lot size, and the
                // order-window method name and live-data VWAP mode go into the parameter.
                var command = _client.Resolve<ITradeCommandFactory>().CreateMarketOrderCommand(new MarketOrderParameter(MethodNames.OrderWindow, TradeSide.Buy, symbol,
                    Size.FromVolume(10000, symbol.LotSize), VwapCalculationMode.LiveData));
                // Done and Error both end the wait, so a rejected order does not hang the test;
                // TrySetResult keeps the first outcome if both fire.
                command.Done += c => done.TrySetResult(c);
                command.Error += (c, _) => done.TrySetResult(c);
                // The command runs through the service that also raises the notification for it.
                _client.Resolve<ITradingCommandService>().ExecuteCommandWithNotification(command);
                return 0;
            });
            // A command that never ends fails the test with a timeout after ten seconds.
            await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public async Task The_feed_shows_the_weeks_news_events_and_patterns_newest_first_and_older_weeks_until_one_is_empty()
        {
            // All times are relative to now, so the first page always holds the four recent items
            // and the news from ten days ago falls into an older week.
            var now = DateTime.UtcNow;
            _client.Hub.AddNews("Euro firms", "EUR/USD climbs.", now.AddMinutes(-30), null, "EURUSD");
            _client.Hub.AddCalendarEvent("CPI y/y", "USD", "US", now.AddHours(2), 3, null, 2.9, 3.1, "%");
            _client.Hub.AddPattern("EURUSD", "Triangle", 1, now.AddMinutes(-90), 1.085);
            _client.Hub.AddTarget("XAUUSD", ProtoCIDAnalyticalDataTargetTerm.SHORT_TERM, now.AddMinutes(-120), "Gold: under pressure", "Below 2360.", 2360, 2330, 2390);
            _client.Hub.AddNews("Gold a week ago", "XAU/USD.", now.AddDays(-10));
            await SignIn();
            var blotter = _client.Resolve<IBlotterItemRepository>();

            // Four items are expected: the news from ten days ago is not on the first page.
            await Until(() => _client.OnMain(() => blotter.IsReady && !blotter.IsLoading && blotter.Items.Count == 4));
            var items = _client.OnMain(() => blotter.Items.ToList());
            // Items are newest first by event time: the calendar event two hours ahead, the news
            // 30 minutes ago, the pattern 90 minutes ago and the target 120 minutes ago.
            Assert.Equal(new[] { BlotterItemType.EconomicCalendar, BlotterItemType.FinancialNews, BlotterItemType.Autochartist, BlotterItemType.Target },
                items.Select(i => i.ItemType));
            Assert.Equal("CPI y/y", ((IEconomicCalendarBlotterItem) items[0]).EventInfo.Name);
            Assert.Equal("EURUSD", ((IAutochartistBlotterItem) items[2]).SymbolModel.Name);
            var target = (ITargetBlotterItem) items[3];
            Assert.Equal(("XAUUSD", TargetTerm.ShortTerm, "Gold: under pressure", 2360m), (target.SymbolModel.Name, target.TradingCentralTarget.Term,
                target.TradingCentralTarget.Story.Title, target.TradingCentralTarget.Pivot));

            // Loading more history brings in the older week, and its one news item lands at the
            // end.
            _client.OnMain(() => { blotter.RequestMoreHistory(); return 0; });
            await Until(() => _client.OnMain(() => !blotter.IsLoading && blotter.Items.Count == 5));
            Assert.Equal("Gold a week ago", _client.OnMain(() => ((IBlotterNewsItem) blotter.Items.Last()).Title));
            // The week just loaded was not empty, so more history is still offered.
            Assert.True(_client.OnMain(() => blotter.HasMoreHistory.Value));

            _client.OnMain(() => { blotter.RequestMoreHistory(); return 0; });
            // The next older week is empty, so loading stops offering more history and adds
            // nothing.
            await Until(() => _client.OnMain(() => !blotter.IsLoading && !blotter.HasMoreHistory.Value));
            Assert.Equal(5, _client.OnMain(() => blotter.Items.Count));
        }

        [Fact]
        public async Task The_filter_takes_an_event_type_and_the_symbol_of_a_signal_feed_out_of_the_blotter()
        {
            var now = DateTime.UtcNow;
            _client.Hub.AddNews("Euro firms", "EUR/USD climbs.", now.AddMinutes(-30), null, "EURUSD");
            _client.Hub.AddPattern("EURUSD", "Triangle", 1, now.AddMinutes(-90), 1.085);
            _client.Hub.AddPattern("XAUUSD", "Channel Down", -1, now.AddMinutes(-150), 2350);
            _client.Hub.AddTarget("XAUUSD", ProtoCIDAnalyticalDataTargetTerm.INTRADAY, now.AddMinutes(-120), "Gold: under pressure", "Below 2360.", 2360, 2330, 2390);
            await SignIn();
            var settings = new BlotterFilterSettings();
            // The view model shares its settings with the filter view models created below, so
            // their check boxes decide which cards it shows.
            var blotter = _client.OnMain(() => new BlotterAppViewModel(_client.Resolve<IBlotterItemRepository>(), settings, _client.Resolve<IBlotterItemViewModelFactory>(),
                ViewModels.TradeApp.WatchlistTests.Thread<IUIThreadDispatcher>()));
            // Card titles as shown: the title for news, the symbol name for patterns and targets.
            string[] Shown() => _client.OnMain(() => blotter.Items.OfType<IBlotterCardViewModel>().Select(card => card.Title).ToArray());
            await Until(() => Shown().Length == 4);
            Assert.Equal(new[] { "Euro firms", "EURUSD", "XAUUSD", "XAUUSD" }, Shown());

            // Builds the events filter on the same settings and picks the financial news check box
            // from the News group.
            var news = _client.OnMain(() => new FilterEventsViewModel(settings, null, null, null, null)).Groups.OfType<BlotterFilterGroupViewModel>()
                .Single(group => group.Title == "News").Items.OfType<ISimpleCheckBoxTreeItemViewModel>().Single(item => item.Title == "Financial news");
            // Unchecking it removes the news card at once, without a new request to the hub.
            _client.OnMain(() => { news.IsChecked = false; return 0; });
            Assert.Equal(new[] { "EURUSD", "XAUUSD", "XAUUSD" }, Shown());

            var aliases = _client.OnMain(() => new AutochartistSymbolAliasesViewModel(_client.Resolve<ILazySymbolAliasesRepository>(), settings));
            // The alias list loads asynchronously, and looking for its items before it finishes
            // would find none.
            await Until(() => !_client.OnMain(() => aliases.IsLoading));
            // Unchecks XAUUSD only in the alias list of the pattern feed.
            _client.OnMain(() => { aliases.AllItemsGroupViewModel.Items.OfType<ISimpleCheckBoxTreeItemViewModel>().Single(item => item.Title == "XAUUSD").IsChecked = false; return 0; });
            // The chart pattern of XAUUSD goes; its Trading Central target stays (the other feed's alias is still checked).
            Assert.Equal(new[] { "EURUSD", "XAUUSD" }, Shown());
            // The item types confirm which XAUUSD card stayed.
            Assert.Equal(new[] { BlotterItemType.Autochartist, BlotterItemType.Target }, _client.OnMain(() => blotter.Items.Select(card => card.Item.ItemType).ToArray()));
        }

        [Fact]
        public void A_target_points_up_above_its_pivot_to_the_first_resistance_and_down_below_it_to_the_first_support()
        {
            // The pivot is 1.08, the supports are 1.07 and 1.06, and the resistances are 1.09 and
            // 1.1.
            var data = Fake.Of<ITradingCentralTargetData>(("Pivot", 1.08m), ("SupportLevels", new[] { 1.07m, 1.06m }), ("ResistanceLevels", new[] { 1.09m, 1.1m }));
            // A price of 1.085 is above the pivot, so the target rises to the first resistance,
            // 1.09. A price of 1.075 is below it, so the target falls to the first support, 1.07.
            Assert.Equal((true, 1.09m), Direction(new TradingCentralTarget(data, TargetTerm.Intraday, 1.085m)));
            Assert.Equal((false, 1.07m), Direction(new TradingCentralTarget(data, TargetTerm.Intraday, 1.075m)));
            // With no price, or with a price exactly at the pivot, there is neither a direction
            // nor a target price.
            Assert.Equal(((bool?) null, (decimal?) null), Direction(new TradingCentralTarget(data, TargetTerm.Intraday, null)));
            Assert.Equal(((bool?) null, (decimal?) null), Direction(new TradingCentralTarget(data, TargetTerm.Intraday, 1.08m)));

            static (bool?, decimal?) Direction(TradingCentralTarget target) => (target.IsRising, target.TargetPrice);
        }

        [Fact]
        public async Task A_new_copy_and_its_stop_wait_as_new_events_of_the_feed_and_the_copy_is_in_its_history_after_a_refresh()
        {
            _client.Hub.AddProvider("Alpha:USD:10000:0:demo:500,-1050,1890");
            await SignIn();
            var blotter = _client.Resolve<IBlotterItemRepository>();
            var followers = _client.Resolve<IFollowerRepository>();
            var parents = _client.Resolve<IParentAccountsRepository>();
            var providers = _client.Resolve<IFilteredStrategyProviderRepository>();
            // Copying needs the blotter ready, the followers loaded, and exactly one parent
            // account and one strategy provider present.
            await Until(() => _client.OnMain(() => blotter.IsReady && !blotter.IsLoading && followers.IsReady && parents.Accounts.Count == 1 && providers.StrategyProviders.Count == 1));
            var copying = _client.Resolve<ICopyingManagementService>();

            // StartCopyingAsync runs on the main dispatcher, and its result carries the new
            // follower id that the created item must repeat.
            var started = await _client.Main.ExecuteAsync(() => copying.StartCopyingAsync(providers.StrategyProviders.Single(), 1000m, 0m, parents.Accounts.Single(), PublicCancellationToken.None));
            Assert.True(started.Succeed);
            // The copy's own account also makes its account-created item.
            await Until(() => _client.OnMain(() => { blotter.RequestUpdates(); return blotter.Items.OfType<ICopyFollowingCreatedBlotterItem>().Any(); }));
            var created = _client.OnMain(() => blotter.Items.OfType<ICopyFollowingCreatedBlotterItem>().First());
            Assert.Equal(("Alpha", started.StrategyFollowerId), (created.EventInfo.StrategyProviderName, created.EventInfo.FollowerId));

            var follower = _client.OnMain(() => followers.Followers.Single());
            // Stopping returns true on success. The stop event then waits as an update until
            // RequestUpdates merges it, after which it is the newest item.
            Assert.True(await _client.Main.ExecuteAsync(() => copying.StopCopyingAsync(follower, PublicCancellationToken.None)));
            await Until(() => _client.OnMain(() => blotter.HasUpdates.Value));
            _client.OnMain(() => { blotter.RequestUpdates(); return 0; });
            Assert.Equal(BlotterItemType.CopyFollowingStopped, _client.OnMain(() => blotter.Items.First().ItemType));

            // Refresh reloads the feed from history; the created item found there has the same id
            // as the one that arrived live.
            _client.OnMain(() => { blotter.Refresh(); return 0; });
            await Until(() => _client.OnMain(() => !blotter.IsLoading && blotter.IsReady && blotter.Items.Count > 0));
            Assert.Equal(created.DynamicAndNotUniqueId, _client.OnMain(() => blotter.Items.Single(i => i.ItemType == BlotterItemType.CopyFollowingCreated).DynamicAndNotUniqueId));
        }

        /// <summary>
        /// A dispatcher with its own thread named UI, passed wherever a view model asks for the UI
        /// thread dispatcher.
        /// </summary>
        private sealed class UIThread : Dispatcher, IUIThreadDispatcher { public UIThread() : base("UI") { } }

        [Fact]
        public async Task An_order_filled_shows_a_notification_waits_as_a_new_event_of_the_feed_and_is_in_its_history_after_a_refresh()
        {
            await SignIn();
            // The concrete repository type is resolved because the notifier takes that type.
            var blotter = _client.Resolve<BlotterItemRepository>();
            using var ui = new UIThread();
            // The panel gets the main dispatcher and the separate UI dispatcher; the using
            // statement disposes ui at the end of the test.
            var panel = _client.OnMain(() => new NotificationPanelViewModel(_client.Resolve<IMainThreadDispatcher>(), ui));
            // The notifier is created and not kept; this test needs only its creation for the fill
            // to reach the panel.
            _client.OnMain(() => new TradingEventsPopupNotifier(blotter, _client.Resolve<CIdCommunicator>(), new SingleStatePopupNotificationFactory(panel)));
            await Until(() => _client.OnMain(() => blotter.IsReady && !blotter.IsLoading));
            var euro = await Symbol("EURUSD");

            await BuyTenThousand(euro);

            // The fill must both show the panel and wait in the feed as an update.
            await Until(() => _client.OnMain(() => blotter.HasUpdates.Value && panel.IsVisible));
            // The panel's notification list is polled separately, and it is read without going
            // through OnMain.
            await Until(() => panel.Notifications.Cast<object>().Any());
            var card = (Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue.NotificationsQueueViewModel) panel.Notifications.Cast<object>().Single();
            Assert.Equal("Order filled", card.CurrentNotification.Caption);
            // Only the start of the description is fixed, because the fill price at its end
            // varies.
            Assert.StartsWith("Buy 10,000 EURUSD at ", card.CurrentNotification.Description);
            Assert.Equal(PopupNotificationState.Success, _client.OnMain(() => panel.State));
            // Before RequestUpdates is called, the filled order is not among the items.
            Assert.DoesNotContain(_client.OnMain(() => blotter.Items.ToList()), i => i.ItemType == BlotterItemType.MarketOrderFilled);
            _client.OnMain(() => { blotter.RequestUpdates(); return 0; });
            var filled = (IMarketOrderFilledBlotterItem) _client.OnMain(() => blotter.Items.First());
            Assert.Equal(("EURUSD", TradeSide.Buy, "10,000"), (filled.EventInfo.SymbolName, filled.EventInfo.TradeSide, filled.EventInfo.Size.ToString()));
            // Merging the updates clears HasUpdates.
            Assert.False(_client.OnMain(() => blotter.HasUpdates.Value));
            // Its card opens the position it opened.
            await Until(() => _client.OnMain(() => _client.Resolve<Common.Domain.Trading.Positions.IPositionRepository>().Positions.Any(p => p.Id == filled.EventInfo.PositionId)));
            // The wait above makes sure the position is in the repository before the factory
            // builds the card for the fill.
            var filledCard = (MarketOrderFilledItemViewModel) _client.OnMain(() => _client.Resolve<IBlotterItemViewModelFactory>().Create(filled));
            Assert.True(filledCard.PositionActionViewModel.IsVisible);
            // Running the action navigates to the modify view of that position, which the
            // navigation answer records.
            _client.OnMain(() => { filledCard.PositionActionViewModel.Command.Execute(); return 0; });
            Assert.Equal(filled.EventInfo.PositionId, ((Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel) _navigated.Single()).Position.Id);

            _client.OnMain(() => { blotter.Refresh(); return 0; });
            await Until(() => _client.OnMain(() => !blotter.IsLoading && blotter.IsReady && blotter.Items.Count > 0));
            // The filled item reloaded from history keeps the id it had when it arrived live.
            Assert.Equal(filled.DynamicAndNotUniqueId, _client.OnMain(() => blotter.Items.Single(i => i.ItemType == BlotterItemType.MarketOrderFilled).DynamicAndNotUniqueId));
        }

        [Fact]
        public async Task A_sign_in_to_an_account_loads_its_deals_into_the_feed()
        {
            // A second account, in EUR; its login is used in the loop below.
            var second = _client.Hub.AddAccount("ann@example.com", "DemoBroker", "EUR", 5000m, 100, false);
            await SignIn();
            var blotter = _client.Resolve<IBlotterItemRepository>();
            // The login of the account signed in first, the one that receives the deal.
            var first = _client.OnMain(() => _client.Manager.Server.CurrentTraderAccount.TraderLogin);
            var euro = await Symbol("EURUSD");
            await BuyTenThousand(euro);

            // The second account's feed holds none of the first's deals; back on the first, its deal is there again.
            foreach (var (login, deals) in new[] { (second.Login, 0), (first, 1) })
            {
                // Switching accounts goes through LoginToServer, using the linked account found by
                // its login.
                _client.OnMain(() => _client.Manager.LoginToServer(_client.Resolve<Common.Domain.Repositories.Account.ILoginableLinkedAccountRepository>().FindTraderAccount(login)));
                // Waits until the switch is done and loading has finished, then counts filled
                // orders: none on the second account, one again on the first.
                await Until(() => _client.OnMain(() => _client.Manager.Server.CurrentTraderAccount?.TraderLogin == login && !blotter.IsLoading
                    && blotter.Items.Count(i => i.ItemType == BlotterItemType.MarketOrderFilled) == deals));
            }
        }

        [Fact]
        public async Task A_deposit_a_withdrawal_and_a_newly_linked_account_become_cards_on_the_UI_thread_and_a_refused_withdrawal_none()
        {
            await SignIn();
            var repository = _client.Resolve<IBlotterItemRepository>();
            await Until(() => _client.OnMain(() => repository.IsReady && !repository.IsLoading));
            using var ui = new UIThread();
            // Created on the UI dispatcher, so its Items collection belongs to that thread.
            var blotter = await ui.ExecuteAsync(() => new BlotterAppViewModel(repository, new BlotterFilterSettings(), _client.Resolve<IBlotterItemViewModelFactory>(), ui));
            var uiThread = await ui.ExecuteAsync(() => Environment.CurrentManagedThreadId);
            var changedOn = new System.Collections.Concurrent.ConcurrentBag<int>();
            // Records the thread of every change to Items, to compare with the UI thread's id
            // captured above.
            blotter.Items.CollectionChanged += (_, _) => changedOn.Add(Environment.CurrentManagedThreadId);
            var funds = _client.Resolve<Common.Domain.FundsManagement.IDemoFundsService>();
            var account = _client.OnMain(() => _client.Resolve<IServerCommunicator>().CurrentTraderAccount);

            // The balance is 10000 plus the 500 deposited, so withdrawing 100000 is refused and
            // withdrawing 120 succeeds.
            Assert.True((await funds.Deposit(account, 500m, "top up")).Succeed);
            Assert.False((await funds.Withdraw(account, 100000m, null)).Succeed);
            Assert.True((await funds.Withdraw(account, 120m, null)).Succeed);
            // A new live account linked to the same user, which the feed reports as created.
            _client.Hub.AddAccount("ann@example.com", "LiveBroker", "EUR", 300m, 30, true);
            // Deposit cards are read by their description and all other cards by their title,
            // through the UI dispatcher.
            string[] Shown() => ui.ExecuteAsync(() => blotter.Items.OfType<IBlotterCardViewModel>()
                .Select(card => card is Mobile.ViewModels.Apps.Blotter.Items.Deposit.IDepositItemViewModel money ? money.Description : card.Title).ToArray()).Result;
            // Updates are requested on every poll, because new events wait until they are
            // requested.
            await Until(() => { _client.OnMain(() => { repository.RequestUpdates(); return 0; }); return Shown().Length == 3; });
            // Newest first; the refused withdrawal made no card.
            Assert.Equal(new[] { "Live account 5000002 created", "Withdrew 120.00 USD", "Deposited 500.00 USD" }, Shown());
            // Every change to Items happened on the UI thread, even though the repository works on
            // the main one.
            Assert.All(changedOn, thread => Assert.Equal(uiThread, thread));
        }

        [Fact]
        public void A_changed_take_profit_makes_a_take_profit_modified_item_and_the_calendar_card_shows_its_time_in_the_users_zone()
        {
            // The position now has stop loss 1.05 and take profit 1.2; the earlier levels passed
            // below are 1.05 and 1.15.
            var position = new ProtoPosition { PositionId = 3, StopLoss = 1.05, TakeProfit = 1.2, TradeData = new ProtoTradeData { SymbolId = 1, Volume = 1000000, TradeSide = ProtoTradeSide.BUY } };
            // Only the take profit differs from the earlier pair, so the item is a take-profit
            // modification.
            var modified = (IPositionModifiedBlotterItem) TradeBlotterItems.FromExecution(new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.ORDER_REPLACED, Position = position },
                Fake.Of<ISymbol>(("Name", "EURUSD")), null, (1.05, 1.15));
            Assert.Equal((PositionModifiedType.TakeProfit, (double?) 1.2, (double?) 1.05, 3L),
                (modified.EventInfo.PositionModifiedType, modified.EventInfo.TakeProfit, modified.EventInfo.StopLoss, modified.EventInfo.PositionId));

            // Sets the user's zone to UTC+9 through general settings built on the client's offset
            // source.
            SettingsAndDialogTests.CreateGeneral(new SettingsAndDialogTests.MemoryStorage(), offset: _client.Resolve<IUserTimeZoneOffsetSource>()).TimezoneOffset = TimeSpan.FromHours(9);
            // 01:38 UTC shifted by nine hours is 10:38, which both the news info and the card's
            // time show; the card's time also carries the date.
            var calendar = new EconomicCalendarBlotterItem(1, new DateTime(2026, 12, 15, 1, 38, 0, DateTimeKind.Utc), "EconomicCalendar", new EconomicEventInfo(
                new ProtoCIDNews { IdNews = "boe", Name = "BoE Rate Decision", Timestamp = new DateTimeOffset(2026, 12, 15, 1, 38, 0, TimeSpan.Zero).ToUnixTimeMilliseconds() }));
            // Only the user time service is given to the context; every other dependency is null.
            var card = new Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar.EconomicCalendarItemViewModel(calendar,
                new BlotterItemContext(null, null, null, null, null, null, null, null, null, null, null, _client.Resolve<IUserTimeService>()));
            Assert.Equal(("10:38", "10:38 15.12.2026"), (card.NewsInfoViewModel.UserDateTimeString, card.TimeViewModel.Value));
        }

        [Fact]
        public async Task The_news_card_shows_the_symbols_most_volatile_coming_event_and_opens_its_details_and_the_timeline()
        {
            var now = DateTime.UtcNow;
            // GDP is in the past; PMI, ECB rate and Tankan are ahead, added with 2, 3 and 3 as
            // their fifth argument.
            _client.Hub.AddCalendarEvent("GDP q/q", "EUR", "DE", now.AddMinutes(-30), 3, 0.4, 0.3, 0.2, "%");
            _client.Hub.AddCalendarEvent("PMI", "USD", "US", now.AddMinutes(20), 2);
            _client.Hub.AddCalendarEvent("ECB rate", "EUR", "DE", now.AddMinutes(40), 3);
            _client.Hub.AddCalendarEvent("Tankan", "JPY", "JP", now.AddMinutes(10), 3);
            await SignIn();
            var euro = await Symbol("EURUSD");
            var navigation = Fake.Of<INavigationService>();
            var shown = new List<object>();
            Fake.Get(navigation).Answers["Navigate"] = a => { shown.Add(a[0]); return null; };
            var time = _client.Resolve<IUserTimeService>();
            var calendar = _client.Resolve<IEconomicCalendarRepository>();

            var card = _client.OnMain(() => new SymbolOverviewNewsCardViewModel(euro, _client.Resolve<IMainNewsInfoProvider>(), time, navigation,
                () => new NewsTimelineViewModel(euro, calendar, time, navigation)));
            await Until(() => card.IsVisible);
            // ECB rate is chosen over the earlier PMI. By the test's name the choice goes to the
            // most volatile coming event, so PMI, added with 2, loses to ECB rate, added with 3.
            // Tankan is a JPY event and GDP has already passed.
            Assert.Equal("ECB rate", card.MainNewsInfoViewModel.Name);

            // Both commands navigate: shown[0] is the details view and shown[1] is the timeline.
            _client.OnMain(() => { card.ShowDetailsCommand.Execute(); card.MoreEventsCommand.Execute(); return 0; });
            Assert.Equal("ECB rate", ((NewsDetailsViewModel) shown[0]).NewsInfoViewModel.Name);
            var timeline = (NewsTimelineViewModel) shown[1];
            // The timeline loads asynchronously; awaiting Loading makes sure Items is complete
            // before it is read.
            await timeline.Loading;
            // EUR and USD events in time order, past ones included; Tankan, a JPY event, is left
            // out.
            Assert.Equal(new[] { "GDP q/q", "PMI", "ECB rate" }, timeline.Items.OfType<INewsInfoViewModel>().Select(n => n.Name));
        }

        [Fact]
        public async Task A_subscribed_symbols_sentiment_follows_the_hub_and_goes_obsolete_when_the_last_subscription_ends()
        {
            // 62 is the buy share, and the sell share shown is the rest, 38.
            _client.Hub.SetSentiment("EURUSD", 62);
            await SignIn();
            var sentiments = _client.Resolve<ILiveSentimentRepository>();
            var euro = _client.OnMain(() => sentiments.GetSentiment("EURUSD"));
            // After subscribing twice, two unsubscribes are needed before the sentiment stops
            // following the hub.
            _client.OnMain(() => { sentiments.Subscribe("EURUSD"); sentiments.Subscribe("EURUSD"); return 0; });
            await Until(() => _client.OnMain(() => euro.HasData && !euro.IsObsolete));
            Assert.Equal((62m, 38m), _client.OnMain(() => (euro.BuyPercentage, euro.SellPercentage)));

            _client.Hub.SetSentiment("EURUSD", 70);
            // A new value from the hub reaches the sentiment while it is subscribed.
            await Until(() => _client.OnMain(() => euro.BuyPercentage == 70m));
            _client.OnMain(() => { sentiments.Unsubscribe("EURUSD"); return 0; });
            // One subscription is still active, so the sentiment is not obsolete.
            Assert.False(_client.OnMain(() => euro.IsObsolete));
            _client.OnMain(() => { sentiments.Unsubscribe("EURUSD"); return 0; });
            Assert.True(_client.OnMain(() => euro.IsObsolete));
        }

        /// <summary>
        /// Builds a filled execution for order 7, deal 9 and position 3. A closing fill adds close
        /// details with net profit 1250 at two money digits, which is shown as 12.50.
        /// </summary>
        private static ProtoExecutionEvent Filled(ProtoOrderType orderType, bool closing = false, double price = 1.1, double stopLoss = 0, double takeProfit = 0)
        {
            var order = new ProtoOrder { OrderId = 7, OrderType = orderType, TradeData = new ProtoTradeData { SymbolId = 1, Volume = 1000000, TradeSide = ProtoTradeSide.BUY } };
            var deal = new ProtoDeal { DealId = 9, OrderId = 7, PositionId = 3, SymbolId = 1, Volume = 1000000, FilledVolume = 1000000, ExecutionPrice = price, TradeSide = ProtoTradeSide.BUY };
            if (closing)
                deal.ClosePositionDetail = new ProtoClosePositionDetail { StopLoss = stopLoss, TakeProfit = takeProfit, NetProfit = 1250, MoneyDigits = 2 };
            return new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.ORDER_FILLED, Order = order, Deal = deal };
        }

        /// <summary>
        /// Each row holds the execution, the expected item type, the notification state, the
        /// caption and the description. A stop-loss/take-profit fill at the stop loss price reads
        /// as stop loss hit, and one at the take profit price as take profit hit. A limit order
        /// fill is a pending order fill.
        /// </summary>
        public static IEnumerable<object[]> TradingEvents() => new[]
        {
            new object[] { Filled(ProtoOrderType.MARKET), BlotterItemType.MarketOrderFilled, PopupNotificationState.Success, "Order filled", "Buy 10,000 EURUSD at 1.1" },
            new object[] { Filled(ProtoOrderType.LIMIT), BlotterItemType.PendingOrderFilled, PopupNotificationState.Success, "Pending order filled", "Buy 10,000 EURUSD at 1.1" },
            new object[] { Filled(ProtoOrderType.MARKET, true), BlotterItemType.PositionClosed, PopupNotificationState.Information, "Position closed", "EURUSD #3 closed at 1.1, net profit 12.50" },
            new object[] { Filled(ProtoOrderType.STOP_LOSS_TAKE_PROFIT, true, 1.09, 1.09, 1.2), BlotterItemType.PositionClosed, PopupNotificationState.Information, "Stop loss hit", "EURUSD #3 closed at 1.09, net profit 12.50" },
            new object[] { Filled(ProtoOrderType.STOP_LOSS_TAKE_PROFIT, true, 1.2, 1.09, 1.2), BlotterItemType.PositionClosed, PopupNotificationState.Information, "Take profit hit", "EURUSD #3 closed at 1.2, net profit 12.50" },
            new object[] { new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.ORDER_REJECTED, ErrorCode = "NOT_ENOUGH_MONEY", Order = Filled(ProtoOrderType.MARKET).Order },
                BlotterItemType.OrderRejected, PopupNotificationState.Error, "Order rejected", "EURUSD: NOT_ENOUGH_MONEY" },
        };

        [Theory]
        [MemberData(nameof(TradingEvents))]
        public void An_execution_becomes_its_blotter_item_and_raises_its_notification(ProtoExecutionEvent execution, BlotterItemType type, PopupNotificationState state,
                                                                                      string caption, string description)
        {
            // The fake symbol supplies the name, measurement units and lot size that the item and
            // its description read.
            var symbol = Fake.Of<ISymbol>(("Name", "EURUSD"), ("MeasurementUnits", "EUR"), ("LotSize", 100000m));
            // The third argument is null here; the take-profit test also passes the earlier levels
            // as a fourth.
            var item = TradeBlotterItems.FromExecution(execution, symbol, null);

            Assert.Equal(type, item.ItemType);
            // Describe gives the state, caption and description of the notification for an item.
            Assert.Equal((state, caption, description), TradingEventsPopupNotifier.Describe(item));
        }

        [Fact]
        public void Only_a_triggered_price_alert_and_no_accepted_order_raises_a_notification()
        {
            var alert = new ProtoCHPriceAlert { SymbolName = "EURUSD", Price = 1.2, AlertMessage = "Sell now" };
            // A triggered alert reads as the symbol, the price reached and the alert's message.
            Assert.Equal((PopupNotificationState.Information, "Price alert triggered", "EURUSD reached 1.2: Sell now"), TradingEventsPopupNotifier.Describe(
                new ProtoCHPriceAlertUpdateEvent { Action = ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_TRIGGERED, PriceAlert = alert }));
            // Other alert actions, such as an update, give no notification.
            Assert.Null(TradingEventsPopupNotifier.Describe(
                new ProtoCHPriceAlertUpdateEvent { Action = ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_UPDATED, PriceAlert = alert }));
            // An accepted order makes no item at all, so nothing is notified for it.
            Assert.Null(TradeBlotterItems.FromExecution(new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.ORDER_ACCEPTED, Order = Filled(ProtoOrderType.LIMIT).Order },
                Fake.Of<ISymbol>(), null));
        }
    }
}
