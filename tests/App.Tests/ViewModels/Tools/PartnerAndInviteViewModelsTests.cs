/*
 * Tests for the partner-program and invite-link view models, each built directly over fakes and
 * one RecordingServices instance that handles navigation, clipboard and sharing. The local
 * IBParameters storage holds a partner id and raises PartnerIdChanged when it is set. Each test
 * builds its view model with no id, checks the no-partner state, then sets an id and checks how
 * the view model reacts. A shared build configuration supplies a partner base address and two
 * redirect destinations, and the invite-link test chooses between them.
 */
using System;
using System.Linq;
using App.Tests.Domain.Trading;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection.Promises;
using Common.Domain.Partner;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Xunit;

namespace App.Tests.ViewModels.Tools
{
    public class PartnerAndInviteViewModelsTests
    {
        private sealed class IBParameters : ICTraderIBParametersStorage
        {
            private string _partnerId;

            public event Action PartnerIdChanged;

            public void SetNicknameParameter(string nickname)
            {
            }

            /// <summary>
            /// The id is stored before the event is raised, so a handler that calls
            /// GetPartnerIdParameter already sees the new value; a view model built before any id
            /// exists updates this way.
            /// </summary>
            public void SetPartnerIdParameter(string partnerId)
            {
                _partnerId = partnerId;
                PartnerIdChanged?.Invoke();
            }

            public string GetPartnerIdParameter() => _partnerId;
        }

        /// <summary>
        /// The destinations' order matters: the first is the default product in the invite-link
        /// test and the second is the one it switches to.
        /// </summary>
        private static IBuildConfiguration Configuration() => Fake.Of<IBuildConfiguration>(("PartnerInfo", new PartnerInfo("https://partners.example/",
            new[] { new RedirectDestination("Web", "https://web.example"), new RedirectDestination("Desktop", "https://desktop.example/setup.exe") })));

        [Fact]
        public void Without_a_partner_id_the_refer_tab_offers_the_partner_request_and_once_an_id_comes_it_shares_the_referral_link()
        {
            var services = new RecordingServices();
            var ibParameters = new IBParameters();
            var promise = new Promise<ServerResult>();
            var requestService = Fake.Of<IRequestPartnerStatusService>(("IsReady", true), ("Request", promise));
            // The same RecordingServices is passed in two parameter positions; it serves whichever
            // of its service interfaces each position takes.
            var refer = new ReferTabViewModel(Configuration(), ibParameters, services, services, requestService);

            Assert.True(refer.BecomePartnerViewModel.IsVisible);
            Assert.False(refer.ReferralShareLinkViewModel.IsVisible);
            Assert.False(refer.ReferralShareLinkViewModel.CopyCommand.CanExecute());
            // The request stays pending until the promise completes, and the command is disabled
            // meanwhile so it cannot be sent twice; after success it stays disabled and
            // IsIBRequestSent turns true.
            refer.BecomePartnerViewModel.RequestCommand.Execute();
            Assert.False(refer.BecomePartnerViewModel.RequestCommand.CanExecute());
            promise.RaiseCompleted(ServerResult.Success);
            Assert.True(refer.BecomePartnerViewModel.IsIBRequestSent);
            Assert.False(refer.BecomePartnerViewModel.RequestCommand.CanExecute());

            // Once an id arrives the request panel hides, and the shared link is the base address
            // with partnerId=42 added as a query parameter.
            ibParameters.SetPartnerIdParameter("42");
            Assert.False(refer.BecomePartnerViewModel.IsVisible);
            refer.ReferralShareLinkViewModel.ShareCommand.Execute();
            Assert.Equal("https://partners.example/?partnerId=42", Assert.Single(services.Shared));
        }

        [Fact]
        public void The_partner_transactions_are_the_commissions_and_rebates_newest_first()
        {
            // Only the id, change type and day vary; the amount 1.5 is expected to be formatted
            // with an explicit plus sign and two decimals.
            ITransaction Transaction(long id, ChangeBalanceType type, int day) => Fake.Of<ITransaction>(("Id", id), ("ChangeBalanceType", type),
                ("TransactionTime", new DateTime(2026, 1, day)), ("Amount", 1.5m));
            var transactions = new RepositoryItemsCollection<ITransaction>(new[]
            {
                Transaction(1, ChangeBalanceType.BalanceDepositPartnerCommission, 1), Transaction(2, ChangeBalanceType.Deposit, 2),
                Transaction(3, ChangeBalanceType.BalanceDepositRebate, 3),
            });
            var repository = Fake.Of<ILazyTransactionRepository>(("Transactions", transactions));

            var tab = new PartnerTransactionCollectionViewModel(repository);

            // Of ids 1 (commission, day 1), 2 (plain deposit, day 2) and 3 (rebate, day 3), the
            // deposit is dropped and the rest are sorted by time descending, giving 3 then 1.
            Assert.Equal(new long[] { 3, 1 }, tab.Transactions.Select(transaction => transaction.TransactionId));
            // The comma is replaced so the check holds under cultures that use a comma as the
            // decimal separator.
            Assert.Equal("+1.50", tab.Transactions[0].AmountString.Replace(',', '.'));
            Assert.Contains(Fake.Get(repository).Calls, call => call.Name == "LoadTransactionsIfNeeded");
        }

        [Fact]
        public void The_referrals_tab_requests_the_referred_traders_and_totals_their_volumes()
        {
            IntroducedTrader Trader(int login, decimal own, decimal group)
                => new IntroducedTrader(login, login, DateTime.UtcNow, null, 0, "USD", 0, false, "", "", "", own, group, 0, 0);
            var traders = new RepositoryItemsCollection<IntroducedTrader>();
            var repository = Fake.Of<IIntroducedTradersRepository>(("Items", traders), ("CanRequestItems", true));

            var referrals = new ReferralCollectionViewModel(repository);
            // The traders arrive only after the view model is built, so the list and the totals
            // must follow later additions to the collection.
            traders.AddRange(new[] { Trader(7, 100m, 250m), Trader(8, 20m, 0m) });

            Assert.Contains(Fake.Get(repository).Calls, call => call.Name == "RequestItems");
            Assert.Equal(new[] { 7, 8 }, referrals.Referrals.Select(referral => referral.Login));
            // Own volumes sum to 100 + 20 = 120 and group volumes to 250 + 0 = 250.
            Assert.Equal((120m, 250m), (referrals.TotalMonthlyVolumeInUsd, referrals.TotalGroupMonthlyVolumeInUsd));
        }

        [Fact]
        public void Choosing_another_product_for_the_invite_link_changes_the_link_and_goes_back()
        {
            var services = new RecordingServices();
            var ibParameters = new IBParameters();
            var tab = new InviteLinkTabViewModel(services, Configuration(), ibParameters, services);
            Assert.Null(tab.Link);
            Assert.False(tab.ShareCommand.CanExecute());

            // Before this the link is null and sharing is disabled; once the id arrives the first
            // destination becomes the default, and its type is the host part of its address.
            ibParameters.SetPartnerIdParameter("42");
            Assert.Equal(("Web", "web.example"), (tab.ProductName, tab.ProductType));
            tab.SelectProductCommand.Execute();
            var products = Assert.IsType<SponsorProductsViewModel>(Assert.Single(services.Navigated)).Products;
            Assert.True(products[0].IsSelected);
            // Selecting the second product moves the selection to it, changes the link and goes
            // back exactly once.
            products[1].SelectCommand.Execute();

            Assert.Equal(1, services.BackCount);
            Assert.Equal(("Desktop", true, false), (tab.ProductName, products[1].IsSelected, products[0].IsSelected));
            // The chosen destination's address is percent-encoded and appended as the redirect
            // parameter after partnerId.
            Assert.Equal("https://partners.example/?partnerId=42&redirect=https%3A%2F%2Fdesktop.example%2Fsetup.exe", tab.LinkForQrCode);
        }
    }
}
