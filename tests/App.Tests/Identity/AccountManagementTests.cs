/*
 * Exercises the trading accounts list and the requests it sends (rename, hide, share and revoke,
 * and a new demo account) against Hub users made in the constructor. The first user owns one USD
 * account; the second owns none. Each test signs in with SignInAndOpenTheList, which waits for the
 * all-brokers repository to be ready before building the list view model on the main thread. The
 * tests then watch both the row view models and the repositories they feed, and Dispose releases
 * the client after each test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Common.Domain.Repositories.Account;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Identity
{
    /// <summary>The accounts list and its requests (rename, hide, share and revoke, a new demo account) against the hub stand-in.</summary>
    public class AccountManagementTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own client and no
        /// state carries over.
        /// </summary>
        private readonly HubClient _client = new HubClient();
        /// <summary>
        /// Records the screens the view models navigate to, so the share dialog and the closing of
        /// the new-account form can be checked.
        /// </summary>
        private readonly RecordingNavigationService _navigation = new RecordingNavigationService();

        public AccountManagementTests()
        {
            _client.Hub.AddUser("ann@example.com", "secret");
            _client.Hub.AddUser("bob@example.com", "pw");
            _client.Hub.AddAccount("ann@example.com", "Teldalio", "USD", 10000m, 100, false);
        }

        public void Dispose() => _client.Dispose();

        private async Task<TradingAccountsViewModel> SignInAndOpenTheList(string email, string password)
        {
            await _client.Manager.LoginToCIdWithCredentials(email, password, true);
            var repository = _client.Resolve<IAccountsFromAllBrokersRepository>();
            await Until(() => repository.IsReady);
            return _client.OnMain(() => new TradingAccountsViewModel(repository, _client.Resolve<ICIdLoggedInUserService>(),
                _client.Resolve<ITradingAccountsManagementService>(), _navigation));
        }

        /// <summary>
        /// Rows that are not account rows are skipped, and the index counts account rows only.
        /// </summary>
        private static ITradingAccountViewModel Account(TradingAccountsViewModel list, int index = 0) => list.Accounts.OfType<ITradingAccountViewModel>().ElementAt(index);

        [Fact]
        public async Task An_account_is_renamed_and_hidden_and_an_empty_name_is_not_sent()
        {
            var list = await SignInAndOpenTheList("ann@example.com", "secret");
            var visible = _client.Resolve<IVisibleLinkedAccountRepository>();
            var account = Account(list);
            // The account starts with its default demo name.
            Assert.Equal("Demo 5000001", account.AccountName);

            // A blank name is not sent: after the command the row shows the previous name again.
            account.AccountName = "  ";
            account.UpdateAccountNameCommand.Execute();
            Assert.Equal("Demo 5000001", account.AccountName);

            account.AccountName = "Main";
            account.UpdateAccountNameCommand.Execute();
            var held = _client.Resolve<IAccountsFromAllBrokersRepository>().AllLinkedAccounts.Single();
            // The rename reaches the repository's held account asynchronously.
            await Until(() => held.AccountName == "Main");

            account.ToggleIsHiddenCommand.Execute();
            await Until(() => account.IsHidden);
            // Hiding sets IsHidden on the row and empties the visible accounts repository.
            await Until(() => visible.Accounts.Count == 0);
            Assert.False(account.Errors.HasErrors);
        }

        [Fact]
        public async Task Sharing_with_another_user_puts_the_account_in_their_list_an_unknown_partner_is_refused_and_revoking_ends_it()
        {
            var list = await SignInAndOpenTheList("ann@example.com", "secret");
            var account = Account(list);

            account.ShareAccountCommand.Execute();
            var dialog = Assert.IsType<ShareAccountDialogViewModel>(_navigation.Navigated.Last());
            dialog.EmailOrId = "nobody@example.com";
            // An unknown e-mail is refused only when the share is sent, and the error lands under
            // the row's AccountName.
            dialog.SwitchToNextStepCommand.Execute();
            dialog.ShareCommand.Execute();
            await Until(() => account.Errors.HasErrors);
            Assert.Equal("No user with this e-mail or ID", account.Errors[nameof(account.AccountName)]);

            account.ShareAccountCommand.Execute();
            dialog = Assert.IsType<ShareAccountDialogViewModel>(_navigation.Navigated.Last());
            // The leading space does not stop the e-mail from matching the second user.
            dialog.EmailOrId = " bob@example.com";
            dialog.SwitchToNextStepCommand.Execute();
            dialog.ShareCommand.Execute();
            await Until(() => account.IsRevokeAccessButtonVisible);
            // Once the account is shared, the row offers revoking and names the partner by
            // nickname.
            Assert.Equal("bob", account.SharingPartnerNicknameOrEmail);

            // The partner, on their own device, finds the account shared with them; the owner's revoking takes it away.
            using var partner = new HubClient(_client.Hub);
            // A second client on the same hub signs in as the partner, as another device would.
            await partner.Manager.LoginToCIdWithCredentials("bob@example.com", "pw", true);
            var partnerAccounts = partner.Resolve<IAccountsFromAllBrokersRepository>();
            await Until(() => partnerAccounts.IsReady);
            var shared = partner.OnMain(() => new TradingAccountsViewModel(partnerAccounts, partner.Resolve<ICIdLoggedInUserService>(),
                partner.Resolve<ITradingAccountsManagementService>(), new RecordingNavigationService()));
            // The partner's row offers declining access and does not allow renaming.
            Assert.True(Account(shared).IsDeclineAccessButtonVisible);
            Assert.False(Account(shared).IsAccountNameCanBeChanged);

            account.RevokeAccountCommand.Execute();
            // Revoking brings back the owner's share button and removes the account from the
            // partner's list.
            await Until(() => account.IsShareAccountButtonVisible);
            await Until(() => !shared.Accounts.Any());
        }

        [Fact]
        public async Task A_demo_account_opened_from_the_cross_broker_form_joins_the_list_and_a_deposit_that_is_not_positive_is_not_sent()
        {
            var list = await SignInAndOpenTheList("bob@example.com", "pw");
            // The second user starts with no accounts.
            Assert.Empty(list.Accounts);
            // The form as the menu header's open-account command opens it: a broker of the build's list, demo.
            var open = _client.OnMain(() => new CreateCrossBrokerAccountViewModel(_client.Resolve<IBrokerConfigurationRepository>(),
                _client.Resolve<IAccountCreationService>(), null, _navigation));
            var broker = open.Brokers.OfType<IBrokerItemSelectorViewModel>().Single(b => b.BrokerTitle == "Teldalio");
            open.SelectedBroker = broker;
            open.IsDemoSelected = true;
            // Picking the broker and demo makes the in-app demo form available.
            Assert.True(open.IsDemoAccountInAppCreationAllowed);
            var form = open.DemoFormViewModel;

            form.DepositViewModel.Value = 0;
            // A deposit of zero is not positive, so the command is disabled and nothing is sent.
            Assert.False(form.CreateAccountCommand.CanExecute());
            form.DepositViewModel.Value = 50000;
            form.CreateAccountCommand.Execute();
            await Until(() => list.Accounts.OfType<ITradingAccountViewModel>().Any());

            var account = Account(list);
            // The new account takes the next demo number after the first user's 5000001, and its
            // title starts with the broker's name. Its held balance is the 50000 deposit.
            Assert.Equal("Teldalio Demo 5000002", account.Title);
            Assert.Equal("USD", account.Subtitle);
            Assert.Equal(50000m, _client.Resolve<IAccountsFromAllBrokersRepository>().AllLinkedAccounts.Single().Balance);
            // The form closes itself with a single back navigation once the account is made.
            await Until(() => _navigation.BackCount == 1);
        }
    }
}
