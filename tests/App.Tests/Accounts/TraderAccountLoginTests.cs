/*
 * Drives the app's connection manager against the in-process hub. The constructor registers one
 * user with a password. Each test adds trading accounts to the hub, signs in with
 * LoginToCIdWithCredentials and waits with Until for the server state to reach Authenticated
 * before it asserts. View models are built and read through _client.Main.ExecuteAsync, so they
 * live on the main-thread executor. After sign-in, the tests change the hub (update an account,
 * link one, block one, shut it down) and poll until the app reflects the change.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Common.Domain.User;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Controls.BalanceLine;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Accounts
{
    /// <summary>The trading server connection and the accounts, against the hub stand-in (which also stands for the trading server).</summary>
    public class TraderAccountLoginTests : IDisposable
    {
        /// <summary>
        /// xUnit builds the class anew for each test, so every test gets its own client and hub,
        /// and Dispose releases them.
        /// </summary>
        private readonly HubClient _client = new HubClient();
        private readonly IConnectionManager _manager;

        public TraderAccountLoginTests()
        {
            // This is the only user the hub knows, and every test signs in with exactly these
            // credentials.
            _client.Hub.AddUser("ann@example.com", "secret");
            _manager = _client.Manager;
        }

        public void Dispose() => _client.Dispose();

        private T Resolve<T>() where T : class => _client.Resolve<T>();

        /// <summary>
        /// The page is built before sign-in, so the tests show that it picks up whichever account
        /// becomes current later.
        /// </summary>
        private Task<BalancePageViewModel> BalancePage() =>
            _client.Main.ExecuteAsync(() => new BalancePageViewModel(_client.Resolve<ICurrentTraderAccountProvider>(), _client.Resolve<AccountCalculatedInfoProvider>()));

        /// <summary>
        /// N2 gives two decimals with group separators in the current culture. For example, 10100m
        /// with "USD" becomes "10,100.00 USD" under an English culture, and the page's strings must
        /// match that format.
        /// </summary>
        private static string Money(decimal amount, string currency) => amount.ToString("N2") + " " + currency;

        [Fact]
        public async Task Signing_in_logs_in_to_the_first_account_and_the_balance_page_shows_its_balance_and_its_changes()
        {
            // The bonus shows up as the page's credit. Equity is expected to be balance plus
            // credit: 10000 + 100 = 10100.
            var demo = _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false, bonus: 100m);
            _client.Hub.AddAccount("ann@example.com", "LiveBroker", "EUR", 250m, 30, true);
            var balance = await BalancePage();
            AuthenticatedArgs authenticated = null;
            // The handler is attached before sign-in so that the first Authenticated event is not
            // missed.
            _manager.Server.Authenticated += args => authenticated = args;

            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);

            // The demo account was added first, and sign-in logs in to the first account.
            Assert.Equal(demo.Login, authenticated.Account.TraderLogin);
            Assert.Same(authenticated.Account, _manager.Server.CurrentTraderAccount);
            var communicator = Resolve<IServerCommunicator>();
            Assert.True(await _client.Main.ExecuteAsync(() => communicator.IsReady));
            Assert.Equal(Money(10000m, "USD"), balance.Balance);
            Assert.Equal(Money(100m, "USD"), balance.Credit);
            Assert.Equal(Money(10100m, "USD"), balance.Equity);

            // The raw value 1234567 must read as 12345.67, so the hub's balance travels in
            // hundredths: 1234567 / 100 = 12345.67.
            demo.Balance = 1234567;
            // The change reaches the page asynchronously, so the test polls rather than asserting
            // at once.
            _client.Hub.AccountChanged(demo);
            await Until(() => balance.Balance == Money(12345.67m, "USD"));
        }

        [Fact]
        public async Task Picking_another_account_in_the_account_selector_leaves_the_first_and_shows_the_seconds_balance()
        {
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            var live = _client.Hub.AddAccount("ann@example.com", "LiveBroker", "EUR", 250m, 30, true);
            var balance = await BalancePage();
            var selector = await _client.Main.ExecuteAsync(() => new LinkedAccountsSelectorViewModel(_client.Resolve<IVisibleLinkedAccountRepository>(), _manager,
                _client.Resolve<ICIdLoggedInUserService>(), null, null, _client.Main));
            var disconnected = 0;
            // Switching accounts must leave the first one exactly once, so the count is checked to
            // be 1 afterwards.
            _manager.Server.Disconnected += _ => disconnected++;
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);
            var accounts = selector.Accounts.OfType<ILinkedAccountViewModel>().ToList();
            Assert.Equal(accounts[0], selector.CurrentAccount);

            // Setting CurrentAccount is what starts the switch to the other account.
            selector.CurrentAccount = accounts.Single(a => a.Account.TraderLogin == live.Login);

            // The state alone is already Authenticated from the first account, so waiting on it
            // alone could pass before the switch even starts. The login is checked too.
            await Until(() => _manager.Server.CurrentTraderAccount?.TraderLogin == live.Login && _manager.Server.State == ConnectionState.Authenticated);
            Assert.Same(accounts[1], selector.CurrentAccount);
            Assert.Equal(1, disconnected);
            // The balance page follows the new current account: 250 EUR, not the demo's 10000 USD.
            Assert.Equal(Money(250m, "EUR"), balance.Balance);
        }

        [Fact]
        public async Task An_account_that_the_hub_links_while_signed_in_joins_the_account_selector()
        {
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            var selector = await _client.Main.ExecuteAsync(() => new LinkedAccountsSelectorViewModel(_client.Resolve<IVisibleLinkedAccountRepository>(), _manager,
                _client.Resolve<ICIdLoggedInUserService>(), null, null, _client.Main));
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);

            // The link is made while the app is already signed in, so the selector has to learn of
            // it from the hub and not from the sign-in list.
            var linked = _client.Hub.AddAccount("ann@example.com", "LiveBroker", "EUR", 250m, 30, true);

            await Until(() => selector.Accounts.OfType<ILinkedAccountViewModel>().Any(a => a.Account.TraderLogin == linked.Login));
            Assert.Equal(5000001, ((ILinkedAccountViewModel) selector.CurrentAccount).Account.TraderLogin);
        }

        [Fact]
        public async Task A_login_that_the_trading_server_refuses_reports_the_reason_and_leaves_no_account()
        {
            var account = _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            ConnectionFailedResult? failed = null;
            _manager.Server.AuthenticateFailed += reason => failed = reason;
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);
            // The disconnect is a manual one, made on the main executor, so the later login starts
            // from Disconnected.
            await _client.Main.ExecuteAsync(() => _manager.DisconnectFromServer(DisconnectReason.Manually));
            await Until(() => _manager.Server.State == ConnectionState.Disconnected);
            // The broker disables the account after the app has its list.
            account.AccessRights = ProtoCHTraderAccountAccessRights.NO_LOGIN;

            // The account comes from the list kept since sign-in, but the hub now refuses its
            // login.
            var result = await _manager.LoginToServer(Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(account.Login));

            Assert.False(result.Succeed);
            Assert.Equal(ConnectionFailedResult.AccountDisabled, result.ConnectionFailedResult);
            // Both the returned result and the AuthenticateFailed event must carry the same
            // reason.
            Assert.Equal(ConnectionFailedResult.AccountDisabled, failed);
            Assert.Null(_manager.Server.CurrentTraderAccount);
            Assert.NotEqual(ConnectionState.Authenticated, _manager.Server.State);
        }

        [Fact]
        public async Task A_trading_server_that_goes_away_reports_the_connection_error_and_leaves_no_account()
        {
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            DisconnectReason? reason = null;
            _manager.Server.Disconnected += r => reason = r;
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);

            // Disposing the hub also drops the trading server connection, because the hub plays
            // both roles.
            _client.Hub.Dispose();

            // The test waits for the Disconnected event, not the state, so that the reason is
            // known before it is checked.
            await Until(() => reason != null);
            Assert.Equal(DisconnectReason.ConnectionError, reason);
            Assert.Null(_manager.Server.CurrentTraderAccount);
            // IsReady is read on the main executor, like every other view and connection state in
            // these tests.
            Assert.False(await _client.Main.ExecuteAsync(() => _manager.Server.IsReady));
        }
    }
}
