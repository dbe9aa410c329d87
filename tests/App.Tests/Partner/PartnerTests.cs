/*
 * Exercises the partner program against the hub: the partner id stored after sign-in, referred
 * traders and their rebates, the partner's deal history, sign-up through a referral id, and asking
 * for partner status. Partner data comes into the hub from a temporary text file, which is deleted
 * as soon as it is loaded. The base class provides Hub, Resolve, SignIn, OnMain and Until, and
 * Completion turns the app's promises into awaitable tasks.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Chat;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Partner;
using Common.Domain.User;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Xunit;

namespace App.Tests.Partner
{
    /// <summary>The partner program through the app's 003 classes and view models, against the stand-in's hub and trading server.</summary>
    public class PartnerTests : AppAgainstHub
    {
        /// <summary>
        /// Starts the promise on the main thread and maps both outcomes to the task: Completed sets
        /// the result, and Cancelled cancels the task, so awaiting it throws instead of hanging.
        /// The Try forms ignore any second outcome.
        /// </summary>
        private Task<ServerResult> Completion(System.Func<IPromise<ServerResult>> start) => OnMain(() =>
        {
            var completion = new TaskCompletionSource<ServerResult>();
            var promise = start();
            promise.Completed += result => completion.TrySetResult(result);
            promise.Cancelled += () => completion.TrySetCanceled();
            return completion.Task;
        });

        [Fact]
        public async Task A_partner_gets_its_id_for_the_invite_link_sees_and_rewards_the_trader_it_referred_and_its_share_of_the_deals()
        {
            Hub.AddUser("bob@example.com", "pw");
            Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 1000m, 100, false);
            var bobs = Hub.AddAccount("bob@example.com", "DemoBroker", "EUR", 250m, 100, false);
            var partners = Path.GetTempFileName();
            // The deal line's fields come back in the history below as symbol name "7", filled
            // volume 2.5 and paid commission 10.
            File.WriteAllLines(partners, new[] { "ann@example.com", "bob@example.com ann@example.com", "deal bob@example.com 7 2.5 10" });
            Hub.LoadPartners(partners);
            File.Delete(partners);

            var manager = Resolve<IConnectionManager>();
            var storage = Resolve<ICTraderIBParametersStorage>();
            await SignIn();
            // Waits for both the stored partner id and an authenticated trading connection.
            await Until(() => storage.GetPartnerIdParameter() != null && manager.Server.State == ConnectionState.Authenticated);
            // The stored partner id is the signed-in user's id as a string.
            Assert.Equal(Resolve<ICIdLoggedInUserService>().LoggedInUser.UserId.ToString(), storage.GetPartnerIdParameter());

            var repository = Resolve<IIntroducedTradersRepository>();
            var referrals = OnMain(() => new ReferralCollectionViewModel(repository));
            // Waits only if items cannot already be requested.
            if (!repository.CanRequestItems)
                await Until(() => OnMain(() => repository.CanRequestItems));
            // OnMain takes a function, hence the returned 0.
            OnMain(() => { repository.RequestItems(); return 0; });
            await Until(() => referrals.Referrals.Count == 1);
            var bob = repository.Items.Single();
            // The referred account's login, balance and deposit currency as the hub created them.
            Assert.Equal(((int) bobs.Login, 250m, "EUR"), (bob.Login, bob.Balance, bob.DepositCurrency));

            var result = await Completion(() => repository.UpdateRebate(bob, 30));
            Assert.True(result.Succeed);
            // A 30 % rebate is accepted and shows both in the app's model and in the hub's
            // account.
            Assert.Equal((30, 30), (bob.Rebate, bobs.RebateRate));
            // A rebate of 130 % is refused.
            Assert.False((await Completion(() => repository.UpdateRebate(bob, 130))).Succeed);

            // The partner's history: bob's deal with the commission, less bob's rebate of 30 %.
            var deals = Resolve<IPartnerDealsRepository>();
            var history = OnMain(() => new PartnerHistoryTabViewModel(deals));
            await Until(() => history.Deals.Count == 1);
            var deal = deals.Items.Single();
            // Traced: a commission of 10 less the 30 % rebate gives a rebate of -3 and a total of
            // 7.
            Assert.Equal((bobs.Login, "7", 2.5m, 10m, -3m, 7m), (deal.Login, deal.SymbolName, deal.FilledVolume, deal.ClientPaidCommission, deal.Rebate, deal.Total));
        }

        [Fact]
        public async Task A_user_who_signs_up_with_the_id_of_a_partners_referral_link_becomes_the_partners_introduced_trader()
        {
            Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 1000m, 100, false);
            var partners = Path.GetTempFileName();
            File.WriteAllLines(partners, new[] { "ann@example.com" });
            Hub.LoadPartners(partners);
            File.Delete(partners);
            var manager = Resolve<IConnectionManager>();

            // The referral link's id, as the app's start keeps it, goes with the sign-up.
            OnMain(() => { Resolve<ICTraderIBParametersStorage>().SetPartnerIdParameter(AnnId.ToString()); return 0; });
            Assert.True((await manager.SignUpToCId("eve@example.com", "pw", false)).Succeed);
            // The new user's account is added only after sign-up; the session is then closed
            // before the partner signs in.
            var eves = Hub.AddAccount("eve@example.com", "DemoBroker", "EUR", 250m, 100, false);
            await manager.LogOutFromCId(DisconnectReason.Manually);

            await SignIn();
            await Until(() => manager.Server.State == ConnectionState.Authenticated);
            var repository = Resolve<IIntroducedTradersRepository>();
            var referrals = OnMain(() => new ReferralCollectionViewModel(repository));
            await Until(() => OnMain(() => repository.CanRequestItems));
            OnMain(() => { repository.RequestItems(); return 0; });
            await Until(() => referrals.Referrals.Count == 1);
            // The partner's only referral is the newly signed-up user's account.
            Assert.Equal((int) eves.Login, repository.Items.Single().Login);
        }

        [Fact]
        public async Task A_user_who_is_not_a_partner_has_no_partner_id_and_may_ask_once_to_become_one()
        {
            Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 1000m, 100, false);
            var manager = Resolve<IConnectionManager>();
            var storage = Resolve<ICTraderIBParametersStorage>();
            var service = Resolve<IRequestPartnerStatusService>();
            await SignIn();
            await Until(() => manager.Server.State == ConnectionState.Authenticated && OnMain(() => service.IsReady));
            // A user who is not a partner gets no stored partner id.
            Assert.Null(storage.GetPartnerIdParameter());

            // The first request succeeds; repeating it is refused.
            Assert.True((await Completion(() => service.Request())).Succeed);
            Assert.False((await Completion(() => service.Request())).Succeed);
        }
    }
}
