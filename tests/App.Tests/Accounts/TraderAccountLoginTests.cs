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

namespace App.Tests.Accounts
{
    /// <summary>The trading server connection and the accounts, against the hub stand-in (which also stands for the trading server).</summary>
    public class TraderAccountLoginTests : IDisposable
    {
        private sealed class MainThread : Dispatcher, IMainThreadDispatcher { public MainThread() : base("Main") { } }

        private readonly HubServer _hub = new HubServer(0);
        private readonly MainThread _main = new MainThread();
        private readonly IContainer _container;
        private readonly IConnectionManager _manager;

        public TraderAccountLoginTests()
        {
            _hub.AddUser("ann@example.com", "secret");
            _container = _main.ExecuteAsync(Container).Result;
            _manager = _main.ExecuteAsync(() => _container.Resolve<IConnectionManager>()).Result;
        }

        public void Dispose()
        {
            _hub.Dispose();
            _main.Dispose();
        }

        // The container as the app builds it, pointed at the stand-in for both servers.
        private IContainer Container()
        {
            var exported = new[] { typeof(ConnectionManager), typeof(Dispatcher) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => t.IsDefined(typeof(ExportAttribute), false));
            var builder = new ContainerBuilder { CompileTimeRegistrations = new ExportedTypesRegistrations(exported) };
            builder.RegisterModule(new Core.Connection.Protobuf.Server.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.CId.Messages.AssemblyModule());
            builder.RegisterInstance<IMainThreadDispatcher>(_main).As<IMainThreadDispatcher>();
            builder.RegisterInstance(Fake<IBuildConfiguration>.Create(("get_ProductName", _ => "Trader"), ("get_Version", _ => "1.0"),
                ("get_CIdWebSocketPort", _ => _hub.Port), ("get_ServerWebSocketPort", _ => _hub.Port))).As<IBuildConfiguration>();
            var host = new ProxyInfo(IPAddress.Loopback.ToString(), null, "hub", "hub", true);
            builder.RegisterInstance(Fake<IProxyListsBuildConfiguration>.Create(("get_NewBPAConfiguration", _ => new ProxyConfiguration(DateTime.UtcNow, new IProxyInfo[] { host }))))
                .As<IProxyListsBuildConfiguration>();
            return builder.Build();
        }

        private T Resolve<T>() where T : class => _main.ExecuteAsync(() => _container.Resolve<T>()).Result;

        private Task<BalancePageViewModel> BalancePage() =>
            _main.ExecuteAsync(() => new BalancePageViewModel(_container.Resolve<ICurrentTraderAccountProvider>(), _container.Resolve<AccountCalculatedInfoProvider>()));

        private static async Task Until(Func<bool> done)
        {
            for (var i = 0; i < 1000 && !done(); i++)
                await Task.Delay(10);
            Assert.True(done());
        }

        private static string Money(decimal amount, string currency) => amount.ToString("N2") + " " + currency;

        [Fact]
        public async Task Signing_in_logs_in_to_the_first_account_and_the_balance_page_shows_its_balance_and_its_changes()
        {
            var demo = _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false, bonus: 100m);
            _hub.AddAccount("ann@example.com", "LiveBroker", "EUR", 250m, 30, true);
            var balance = await BalancePage();
            AuthenticatedArgs authenticated = null;
            _manager.Server.Authenticated += args => authenticated = args;

            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);

            Assert.Equal(demo.Login, authenticated.Account.TraderLogin);
            Assert.Same(authenticated.Account, _manager.Server.CurrentTraderAccount);
            var communicator = Resolve<IServerCommunicator>();
            Assert.True(await _main.ExecuteAsync(() => communicator.IsReady));
            Assert.Equal(Money(10000m, "USD"), balance.Balance);
            Assert.Equal(Money(100m, "USD"), balance.Credit);
            Assert.Equal(Money(10100m, "USD"), balance.Equity);

            demo.Balance = 1234567;
            _hub.AccountChanged(demo);
            await Until(() => balance.Balance == Money(12345.67m, "USD"));
        }

        [Fact]
        public async Task Picking_another_account_in_the_account_selector_leaves_the_first_and_shows_the_seconds_balance()
        {
            _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            var live = _hub.AddAccount("ann@example.com", "LiveBroker", "EUR", 250m, 30, true);
            var balance = await BalancePage();
            var selector = await _main.ExecuteAsync(() => new LinkedAccountsSelectorViewModel(_container.Resolve<IVisibleLinkedAccountRepository>(), _manager,
                _container.Resolve<ICIdLoggedInUserService>(), null, null, _main));
            var disconnected = 0;
            _manager.Server.Disconnected += _ => disconnected++;
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);
            var accounts = selector.Accounts.OfType<ILinkedAccountViewModel>().ToList();
            Assert.Equal(accounts[0], selector.CurrentAccount);

            selector.CurrentAccount = accounts.Single(a => a.Account.TraderLogin == live.Login);

            await Until(() => _manager.Server.CurrentTraderAccount?.TraderLogin == live.Login && _manager.Server.State == ConnectionState.Authenticated);
            Assert.Same(accounts[1], selector.CurrentAccount);
            Assert.Equal(1, disconnected);
            Assert.Equal(Money(250m, "EUR"), balance.Balance);
        }

        [Fact]
        public async Task An_account_that_the_hub_links_while_signed_in_joins_the_account_selector()
        {
            _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            var selector = await _main.ExecuteAsync(() => new LinkedAccountsSelectorViewModel(_container.Resolve<IVisibleLinkedAccountRepository>(), _manager,
                _container.Resolve<ICIdLoggedInUserService>(), null, null, _main));
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);

            var linked = _hub.AddAccount("ann@example.com", "LiveBroker", "EUR", 250m, 30, true);

            await Until(() => selector.Accounts.OfType<ILinkedAccountViewModel>().Any(a => a.Account.TraderLogin == linked.Login));
            Assert.Equal(5000001, ((ILinkedAccountViewModel) selector.CurrentAccount).Account.TraderLogin);
        }

        [Fact]
        public async Task A_login_that_the_trading_server_refuses_reports_the_reason_and_leaves_no_account()
        {
            var account = _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            ConnectionFailedResult? failed = null;
            _manager.Server.AuthenticateFailed += reason => failed = reason;
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);
            await _main.ExecuteAsync(() => _manager.DisconnectFromServer(DisconnectReason.Manually));
            await Until(() => _manager.Server.State == ConnectionState.Disconnected);
            // The broker disables the account after the app has its list.
            account.AccessRights = ProtoCHTraderAccountAccessRights.NO_LOGIN;

            var result = await _manager.LoginToServer(Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(account.Login));

            Assert.False(result.Succeed);
            Assert.Equal(ConnectionFailedResult.AccountDisabled, result.ConnectionFailedResult);
            Assert.Equal(ConnectionFailedResult.AccountDisabled, failed);
            Assert.Null(_manager.Server.CurrentTraderAccount);
            Assert.NotEqual(ConnectionState.Authenticated, _manager.Server.State);
        }

        [Fact]
        public async Task A_trading_server_that_goes_away_reports_the_connection_error_and_leaves_no_account()
        {
            _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            DisconnectReason? reason = null;
            _manager.Server.Disconnected += r => reason = r;
            await _manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => _manager.Server.State == ConnectionState.Authenticated);

            _hub.Dispose();

            await Until(() => reason != null);
            Assert.Equal(DisconnectReason.ConnectionError, reason);
            Assert.Null(_manager.Server.CurrentTraderAccount);
            Assert.False(await _main.ExecuteAsync(() => _manager.Server.IsReady));
        }
    }
}
