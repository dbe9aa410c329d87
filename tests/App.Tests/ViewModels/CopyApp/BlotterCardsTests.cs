/*
 * Tests the blotter's cards and the services around them, using Fake objects that answer the named
 * members they are given. A shared live USD account feeds the formatting checks, and Context
 * builds a card context around a follower repository. The fee-card test checks navigation against
 * that repository. The back-stack test watches the top view model service follow updates. The last
 * test drives a one-time operation scheduler through ManualIdleService, which runs queued work
 * only when told to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Tests.Domain.Trading;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.ViewModels.CopyApp
{
    public class BlotterCardsTests
    {
        /// <summary>
        /// The login 12345 and two deposit-currency digits show up in the cards as "12345" and
        /// amounts such as "100.00 USD".
        /// </summary>
        private static readonly ICIdTraderAccount Account = Fake.Of<ICIdTraderAccount>(("TraderLogin", 12345L), ("IsLive", true),
            ("DepositCurrency", "USD"), ("DepositCurrencyDigits", 2));

        /// <summary>
        /// Only the follower repository and the optional navigator are filled, and the fee card
        /// looks its follower up in that repository.
        /// </summary>
        private static BlotterItemContext Context(ICopyPagesNavigator navigator = null, params IFollower[] followers) =>
            new BlotterItemContext(new RecordingNavigation(), null, null,
                Fake.Of<IFollowerRepository>(("Followers", new RepositoryItemsCollection<IFollower>(followers))), navigator, null, null, null, null, null, null);

        [Fact]
        public void The_blotter_shows_each_event_in_the_card_of_its_kind()
        {
            // The amount 100 and balance 250.5 come back with two digits and the account's
            // currency, as "100.00 USD" and "250.50 USD".
            var deposit = new DepositBlotterItem(1, DateTime.UtcNow, "deposit", 100m, "bonus", 77, 250.5m, Account);
            var closedInfo = Fake.Of<IPositionClosedEventInfo>(("TraderAccount", Account), ("SymbolName", "EURUSD"), ("NetProfit", -12.5m),
                ("PositionClosedType", PositionClosedType.StopLoss));
            var closed = Fake.Of<IPositionClosedBlotterItem>(("EventInfo", closedInfo), ("ItemType", BlotterItemType.PositionClosed));
            var repository = Fake.Of<IBlotterItemRepository>(("Items", new RepositoryItemsCollection<IBlotterItem>(new IBlotterItem[] { deposit, closed })),
                ("HasUpdates", Fake.Of<IValueSource<bool>>()), ("HasMoreHistory", Fake.Of<IValueSource<bool>>()));

            var blotter = new BlotterAppViewModel(repository, new BlotterFilterSettings(), new BlotterItemViewModelFactory(Context()), TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

            // The cards keep the repository's order, so the deposit card comes first and the
            // closed-position card second.
            var depositCard = Assert.IsAssignableFrom<IDepositItemViewModel>(blotter.Items[0]);
            Assert.Equal(("Deposit", "Deposited 100.00 USD", "250.50 USD", "12345"), (depositCard.Title, depositCard.Description, depositCard.Balance, depositCard.Account));
            var closedCard = Assert.IsAssignableFrom<IPositionClosedItemViewModel>(blotter.Items[1]);
            // A net profit of -12.5 becomes "-12.50 USD", and the closed type StopLoss gives the
            // card its title.
            Assert.Equal(("Position closed by stop loss", "-12.50 USD"), (closedCard.Title, closedCard.NetProfitWithDepositCurrency));
        }

        [Fact]
        public void A_fee_card_opens_the_investment_that_paid_it_only_while_the_user_has_it()
        {
            var follower = Fake.Of<IFollower>(("Id", 7L));
            var shown = new List<IFollower>();
            var navigator = Fake.Of<ICopyPagesNavigator>();
            // The navigator fake records each follower passed to ShowDetails.
            Fake.Get(navigator).Answers["ShowDetails"] = args => { shown.Add((IFollower)args[0]); return null; };
            IBlotterItemViewModel Card(long followerId, BlotterItemContext context) => new BlotterItemViewModelFactory(context).Create(
                Fake.Of<ICopyPaidCommissionsBlotterItem>(("FollowerId", followerId), ("SubTraderAccount", Account), ("Currency", "USD")));

            // Id 7 matches the follower in the context, so running the command shows that
            // follower.
            var paid = (ICopyPaidCommissionsBlotterItemViewModel)Card(7, Context(navigator, follower));
            paid.NavigateToInvestmentCommand.Execute();

            Assert.Equal(new[] { follower }, shown);
            // No follower has id 8, so the command cannot execute.
            Assert.False(((ICopyPaidCommissionsBlotterItemViewModel)Card(8, Context(navigator, follower))).NavigateToInvestmentCommand.CanExecute());
        }

        [Fact]
        public void The_top_tab_is_the_selected_tab_of_the_page_on_top()
        {
            var tab = Fake.Of<ITabViewModel>();
            var page = Fake.Of<ITabbedPageViewModel>(("SelectedTabViewModel", tab));
            var backStack = new UIThreadBackStack();
            var service = new TopViewModelService(backStack);

            // The last item is the top one; here it is the tabbed page, so the service answers the
            // page's selected tab.
            backStack.Update(new IBackStackItem[] { new BackStackItem("1", new object()), new BackStackItem("2", page) });
            Assert.Same(tab, service.UIThreadCurrentTabViewModel);
            // The top item is now a plain object rather than a tabbed page, so there is no current
            // tab.
            backStack.Update(new IBackStackItem[] { new BackStackItem("1", page), new BackStackItem("3", new object()) });
            Assert.Null(service.UIThreadCurrentTabViewModel);
        }

        /// <summary>
        /// Holds each queued action with its token instead of running it, so the test decides when
        /// idle time comes.
        /// </summary>
        internal sealed class ManualIdleService : IRecyclerViewIdleService
        {
            public readonly List<(Action Action, IPublicCancellationToken Token)> Queued = new();
            public void ExecuteWhenIdle(Action action, string name, IPublicCancellationToken cancellationToken) => Queued.Add((action, cancellationToken));

            public void RunAll()
            {
                // The queue is copied and cleared first, so anything queued during the run waits
                // for the next RunAll; actions whose token is cancelled are dropped without
                // running.
                var queued = Queued.ToList();
                Queued.Clear();
                foreach (var (action, token) in queued.Where(q => !q.Token.IsCancellationRequested))
                    action();
            }
        }

        [Fact]
        public void A_card_step_runs_once_and_is_queued_again_only_when_its_attach_was_cancelled()
        {
            var idle = new ManualIdleService();
            var scheduler = new OneTimeOperationSchedulerFactory(idle).Create("card");
            var runs = 0;
            var firstAttach = new PrivateCancellationToken();

            scheduler.EnqueueIfNotDone(() => runs++, "Inflate", firstAttach.PublicToken);
            scheduler.EnqueueIfNotDone(() => runs++, "Inflate", firstAttach.PublicToken);
            // Cancelling the first attach makes the following RunAll skip the queued step, so runs
            // stays 0.
            firstAttach.Cancel();
            idle.RunAll();
            var secondAttach = new PrivateCancellationToken();
            // The step never ran, so it is queued again under the new token, and RunAll brings
            // runs to 1.
            scheduler.EnqueueIfNotDone(() => runs++, "Inflate", secondAttach.PublicToken);
            idle.RunAll();
            // The step has now run once, so nothing is queued, which leaves the expected (1, 0).
            scheduler.EnqueueIfNotDone(() => runs++, "Inflate", secondAttach.PublicToken);

            Assert.Equal((1, 0), (runs, idle.Queued.Count));
        }
    }
}
