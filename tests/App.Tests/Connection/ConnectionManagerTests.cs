/*
 * Builds the app's connection container the way the app does and runs its connection manager
 * against a HubServer listening on loopback. The tests cover the initial disconnected state, and
 * sign-in from the login screen with a wrong and then a right password. They also cover sign-up,
 * token sign-in after a dropped connection with revocation on log out, and the loss of the hub
 * while signed in. Each test resolves the manager on the class's own MainThread dispatcher. Each
 * instance owns one hub and one dispatcher, and Dispose releases both.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Browser;
using Xunit;

namespace App.Tests.Connection
{
    /// <summary>The identity hub connection, against the hub stand-in on a free port of this machine.</summary>
    public class ConnectionManagerTests : IDisposable
    {
        /// <summary>
        /// A named dispatcher thread that serves as the app's main thread. The container needs an
        /// IMainThreadDispatcher, and the manager is resolved on this thread.
        /// </summary>
        private sealed class MainThread : Dispatcher, IMainThreadDispatcher { public MainThread() : base("Main") { } }

        /// <summary>
        /// Port 0 lets the operating system choose a free port, which is read back through
        /// _hub.Port for the build configuration.
        /// </summary>
        private readonly HubServer _hub = new HubServer(0);
        private readonly MainThread _main = new MainThread();

        public void Dispose()
        {
            _hub.Dispose();
            _main.Dispose();
        }

        // The container as the app builds it: the [Export]s, the protocol modules, the settings that point at the hub.
        private IContainer Container()
        {
            // Only types that declare [Export] themselves count, because inherited attributes are
            // excluded. Scanning the assemblies of ConnectionManager and Dispatcher gathers the
            // connection and threading exports.
            var exported = new[] { typeof(ConnectionManager), typeof(Dispatcher) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => t.IsDefined(typeof(ExportAttribute), false));
            var builder = new ContainerBuilder { CompileTimeRegistrations = new ExportedTypesRegistrations(exported) };
            builder.RegisterModule(new Core.Connection.Protobuf.Server.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.CId.Messages.AssemblyModule());
            builder.RegisterInstance<IMainThreadDispatcher>(_main).As<IMainThreadDispatcher>();
            builder.RegisterInstance(Fake<IBuildConfiguration>.Create(("get_ProductName", _ => "Trader"), ("get_Version", _ => "1.0"),
                ("get_CIdWebSocketPort", _ => _hub.Port))).As<IBuildConfiguration>();
            // A single proxy entry points at the loopback address, so the manager's CId connection
            // reaches the local hub on the configured port.
            var hubHost = new ProxyInfo(IPAddress.Loopback.ToString(), null, "hub", "hub", true);
            builder.RegisterInstance(Fake<IProxyListsBuildConfiguration>.Create(("get_NewBPAConfiguration", _ => new ProxyConfiguration(DateTime.UtcNow, new IProxyInfo[] { hubHost }))))
                .As<IProxyListsBuildConfiguration>();
            return builder.Build();
        }

        private Task<IConnectionManager> Manager() => _main.ExecuteAsync(() => Container().Resolve<IConnectionManager>());

        /// <summary>
        /// Only the manager is real here; the other dependencies are empty fakes, so the tests rely
        /// only on the credential login path.
        /// </summary>
        private static CIdLoginViewModel Login(IConnectionManager manager) =>
            new CIdLoginViewModel(manager, Fake<IBuildConfiguration>.Create(), Fake<ISelectLanguageControlViewModel>.Create(), Fake<IGoogleTokenProvider>.Create(),
                Fake<IFacebookTokenProvider>.Create(), Fake<IBrowserService>.Create(), new RecordingNavigationService(), () => null, _ => null);

        /// <summary>
        /// Polls every 10 ms for up to 1000 tries, about ten seconds, then asserts. A timeout
        /// therefore fails with the condition still false.
        /// </summary>
        private static async Task Until(Func<bool> done)
        {
            for (var i = 0; i < 1000 && !done(); i++)
                await Task.Delay(10);
            Assert.True(done());
        }

        [Fact]
        public async Task The_container_builds_the_manager_over_one_hub_connection_and_the_start_finds_it_not_signed_in()
        {
            var container = await _main.ExecuteAsync(Container);
            var manager = await _main.ExecuteAsync(() => container.Resolve<IConnectionManager>());

            Assert.Equal(CIdMainConnectionState.Disconnected, manager.CId.Status.Value.State);
            Assert.Null(manager.CId.LoggedInUser);
            // One object serves both interfaces, so resolving through either yields the same
            // instance, as the single hub connection in the test name requires.
            Assert.Same(manager.CId, container.Resolve<ICIdMainConnectionStatusProvider>());
            Assert.Same(container.Resolve<CIdCommunicator>(), container.Resolve<ICIdCommunicator>());
            Assert.Equal(ConnectionState.Disconnected, manager.Server.State);
            // With no CId sign-in, logging in to the trading server returns a failed result.
            Assert.False((await manager.LoginToServer(null)).Succeed);
        }

        [Fact]
        public async Task Login_with_credentials_through_the_login_screen_signs_in_at_the_hub_and_a_wrong_password_shows_the_hubs_message()
        {
            var userId = _hub.AddUser("ann@example.com", "secret");
            var manager = await Manager();
            CIdLoggedInEventArgs loggedIn = null;
            manager.CId.LoggedIn += args => loggedIn = args;
            var login = Login(manager);

            login.EmailOrCtid = "ann@example.com";
            login.Password = "wrong";
            login.LoginCommand.Execute();
            await Until(() => !login.IsBusy);
            Assert.Equal("Invalid e-mail, ID or password", login.Errors[nameof(login.Password)]);
            Assert.Equal(CIdMainConnectionState.Disconnected, manager.CId.Status.Value.State);

            // The user ID with spaces around it is accepted, so the login trims its input and
            // takes an ID as well as an email. The reported method is still Email.
            login.EmailOrCtid = $" {userId} ";
            login.Password = "secret";
            login.LoginCommand.Execute();
            await Until(() => loggedIn != null);

            Assert.Equal(CIdMainConnectionState.Authenticated, manager.CId.Status.Value.State);
            Assert.Equal(CIdLoginMethod.Email, loggedIn.LoginMethod);
            Assert.Equal("ann@example.com", manager.CId.LoggedInUser.Email);
            Assert.False(manager.CId.IsLoggedInAutomatically);
        }

        [Fact]
        public async Task Sign_up_creates_the_user_and_signs_in_once_per_email()
        {
            var manager = await Manager();
            CIdLoggedInEventArgs loggedIn = null;
            manager.CId.LoggedIn += args => loggedIn = args;

            var first = await manager.SignUpToCId("bob@example.com", "pw1", true);
            // The second address differs only in letter case, and the hub rejects it as already
            // existing. The first password still works afterwards.
            var again = await manager.SignUpToCId("BOB@example.com", "pw2", true);

            Assert.True(first.Succeed);
            Assert.True(loggedIn.IsNewlyCreated);
            Assert.Equal(first.Profile.UserId, manager.CId.LoggedInUser.UserId);
            Assert.False(again.Succeed);
            Assert.Equal("CH_EMAIL_ALREADY_EXISTS", again.Error.ErrorCode);
            Assert.True((await manager.LoginToCIdWithCredentials("bob@example.com", "pw1", false)).Succeed);
        }

        [Fact]
        public async Task Token_login_after_the_connection_dropped_signs_in_again_and_log_out_revokes_the_token()
        {
            _hub.AddUser("cy@example.com", "pw");
            var manager = await Manager();
            var signedOut = 0;
            manager.CId.SignedOut += () => signedOut++;
            var credentials = await manager.LoginToCIdWithCredentials("cy@example.com", "pw", true);

            // The tokens from the credential login outlive this disconnect. Signing in with them
            // afterwards succeeds and is marked both as automatic and as a reconnection.
            manager.DisconnectFromCId(DisconnectReason.NetworkStateChanged);
            await Until(() => manager.CId.Status.Value.State == CIdMainConnectionState.Disconnected);
            Assert.Equal(DisconnectReason.NetworkStateChanged, manager.CId.Status.Value.DisconnectReason);
            var byToken = await manager.LoginToCId(credentials.AuthToken, credentials.ReconnectToken);

            Assert.True(byToken.Succeed);
            Assert.Equal(CIdMainConnectionState.Authenticated, manager.CId.Status.Value.State);
            Assert.True(manager.CId.IsLoggedInAutomatically);
            Assert.True(manager.CId.IsReconnected);

            await manager.LogOutFromCId(DisconnectReason.Manually);
            Assert.Equal(1, signedOut);
            Assert.Null(manager.CId.LoggedInUser);
            Assert.Equal(CIdMainConnectionState.Disconnected, manager.CId.Status.Value.State);
            // After log out, the tokens from the token login are rejected with
            // CH_ACCESS_TOKEN_INVALID, and SignedOut has fired exactly once.
            var revoked = await manager.LoginToCId(byToken.AuthToken, byToken.ReconnectToken);
            Assert.False(revoked.Succeed);
            Assert.Equal("CH_ACCESS_TOKEN_INVALID", revoked.Error.ErrorCode);
        }

        [Fact]
        public async Task A_hub_that_goes_away_while_signed_in_loses_the_connection_and_a_later_sign_in_fails_with_a_connection_error()
        {
            _hub.AddUser("di@example.com", "pw");
            var manager = await Manager();
            var lost = 0;
            manager.CId.ConnectionLost += () => lost++;
            await manager.LoginToCIdWithCredentials("di@example.com", "pw", true);

            // Stopping the hub closes the socket under the signed-in manager. This raises
            // ConnectionLost once, with ConnectionError as the reason. A later sign-in cannot
            // connect and fails with a ConnectionError error object.
            _hub.Dispose();
            await Until(() => lost == 1);

            Assert.Equal(DisconnectReason.ConnectionError, manager.CId.Status.Value.DisconnectReason);
            var again = await manager.LoginToCIdWithCredentials("di@example.com", "pw", true);
            Assert.IsType<ConnectionError>(again.Error);
            Assert.Equal(CIdMainConnectionState.Disconnected, manager.CId.Status.Value.State);
        }
    }
}
