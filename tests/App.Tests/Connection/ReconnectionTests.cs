/*
 * Checks how the app behaves when the hub goes away and comes back, and when maintenance is
 * announced. Each hub is built by Hub, which adds the user and an account and, optionally, loads a
 * token file before listening. A restarted hub reuses the first hub's port, so the client
 * reconnects to the same address. A HubClient wraps the app and its main thread, and all reads of
 * app state go through OnMain. The maintenance test runs the maintenance service directly on its
 * own main thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Core.Framework.Extension.Threading.Timers;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Connection
{
    /// <summary>
    /// Lost connections come back, and the maintenance document shows its screen. Host runs: the hub stand-in stopped and
    /// started again with the same users, accounts and --tokens file (the app signs in again by itself), or with
    /// --maintenance-until and the app's CID_MAINTENANCE_URL (README "Start").
    /// </summary>
    public class ReconnectionTests
    {
        private static HubServer Hub(int port, string tokens)
        {
            var hub = new HubServer(port, null, false);
            hub.AddUser("ann@example.com", "secret");
            hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            if (tokens != null)
                hub.LoadTokens(tokens);
            // Listen comes last, so the user, the account and the tokens are all in place before
            // any client can connect.
            hub.Listen();
            return hub;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task A_hub_started_again_signs_the_user_in_with_the_tokens_and_the_account_again_else_the_user_is_signed_out(bool keepsTokens)
        {
            // The temporary file is handed to the first hub as its token file. The app can sign
            // back in with its tokens only when the restarted hub loads this file too.
            var tokens = Path.GetTempFileName();
            var hub = Hub(0, tokens);
            using var client = new HubClient(hub);
            await client.SignIn();
            var manager = client.Manager;

            hub.Dispose();
            await Until(() => client.OnMain(() => manager.Server.State == ConnectionState.Disconnected));
            using var again = Hub(hub.Port, keepsTokens ? tokens : null);

            if (keepsTokens)
                await Until(() => client.OnMain(() => manager.Server.State == ConnectionState.Authenticated && manager.CId.IsReconnected));
            else
                await Until(() => client.OnMain(() => manager.CId.LoggedInUser == null));
            // With tokens kept, the test expects trader login 5000001 to be selected again;
            // without them there is no current trader account.
            Assert.Equal(keepsTokens ? 5000001 : (long?)null, client.OnMain(() => manager.Server.CurrentTraderAccount?.TraderLogin));
            File.Delete(tokens);
        }

        [Fact]
        public async Task The_action_bar_shows_connecting_while_the_lost_connections_are_opened_again_and_not_when_the_user_signs_out()
        {
            var tokens = Path.GetTempFileName();
            var hub = Hub(0, tokens);
            using var client = new HubClient(hub);
            var bar = client.OnMain(() => new ActionBarViewModel(new UIThreadBackStack(), null, client.Manager.Server, client.Manager.CId));
            TitleViewType Title() => client.OnMain(() => bar.TitleViewType);
            await client.SignIn();
            Assert.Equal(TitleViewType.TradingAccounts, Title());

            hub.Dispose();
            await Until(() => Title() == TitleViewType.Connecting);
            using var again = Hub(hub.Port, tokens);
            await Until(() => Title() == TitleViewType.TradingAccounts);

            var titles = new List<TitleViewType>();
            // Titles are recorded only from here on, after the reconnection, so the check below
            // sees only the changes caused by logging out.
            client.OnMain(() => { bar.PropertyChanged += (_, _) => titles.Add(bar.TitleViewType); return 0; });
            await client.Manager.LogOutFromCId(DisconnectReason.Manually);
            await Until(() => Title() == TitleViewType.PlainText);
            Assert.DoesNotContain(TitleViewType.Connecting, client.OnMain(() => titles.ToArray()));
            File.Delete(tokens);
        }

        [Fact]
        public async Task The_maintenance_document_shows_the_message_and_countdown_waits_longer_between_attempts_and_its_end_closes_the_screen()
        {
            // Maintenance ends three seconds from now, so the screen's countdown starts at zero
            // hours and zero minutes, with one to three seconds left.
            using var hub = new HubServer(0) { MaintenanceUntil = DateTime.UtcNow.AddSeconds(3), MaintenanceMessage = "Upgrade" };
            using var main = new MainThread();
            var build = Fake<IBuildConfiguration>.Create(("get_MaintenanceModeEnabled", _ => true), ("get_MaintenanceUrl", _ => $"http://127.0.0.1:{hub.Port}/maintenance.json"));
            var service = await main.ExecuteAsync(() => new MaintenanceModeInfoService(build, main));
            var delays = new ReconnectionDelayProvider(service);
            await Until(() => main.ExecuteAsync(() => service.MaintenanceMode.IsMaintenanceMode).Result);
            // While maintenance lasts, attempts are spaced 20 seconds apart; once it is over, the
            // delay falls to 10 ms.
            Assert.Equal(TimeSpan.FromSeconds(20), delays.GetDelayBetweenAttempts());

            var navigation = new RecordingNavigationService();
            var mode = service.MaintenanceMode;
            var screen = await main.ExecuteAsync(() => new MaintenanceModeViewModel(service, navigation, Fake<IUIThreadTimerFactory>.Create(("CreateUIThreadTimer", _ => Fake<IUIThreadTimer>.Create())), mode.Message, mode.EndTimeUtc));
            Assert.Equal("Upgrade", screen.MaintenanceMessage);
            Assert.Equal((0, 0), (screen.Hour, screen.Minute));
            Assert.InRange(screen.Second, 1, 3);

            // When maintenance ends, the screen navigates back once, which closes it.
            await Until(() => main.ExecuteAsync(() => navigation.BackCount).Result == 1, 6);
            Assert.Equal(TimeSpan.FromMilliseconds(10), delays.GetDelayBetweenAttempts());
        }
    }
}
