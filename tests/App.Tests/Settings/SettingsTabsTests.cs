/*
 * Drives the alerts and assets settings tabs through a HubClient signed in to its hub, checking
 * that choices made in the view models reach the hub's account records and come back when a tab is
 * opened again. Each test adds a user and an account, signs in, and waits until the repositories
 * the tab needs report ready. It then creates the tab on the main thread through OnMain. The
 * alerts test reopens its tab from a second client that shares the first client's hub, so any
 * settings it shows can only have come from the hub.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Repositories.Account;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Mobile.Droid.miriNex.Infrastructure.Notifications;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Settings.AssetsSettings;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Settings
{
    /// <summary>
    /// The settings' alerts and assets tabs against the hub stand-in. Host run (hub as in the README's "Start"): the sign-in steps,
    /// --step "item menu_list_recycler 3" --step "tap Notifications" --step "tap DefaultMarginLevelsComboBox" --step "tap 150%"
    /// (the stand-in prints "margin call: account 2000001 (5000001) NOTIFICATION_MARGIN_CALL at 150%"), and
    /// --step "tap Assets" --step "tap assetClassOptionComboBox" --step "tap Quick trade".
    /// </summary>
    public class SettingsTabsTests
    {
        /// <summary>
        /// Waits until the linked accounts are ready before building the tab on the main thread. It
        /// then waits until the current account's single margin-call alert row exists, so callers
        /// get a loaded view model.
        /// </summary>
        private static async Task<TradeAccountNotificationsSettingsViewModel> OpenAlerts(HubClient client)
        {
            var accounts = client.Resolve<IVisibleLinkedAccountRepository>();
            await Until(() => accounts.IsReady);
            var tab = client.OnMain(() => new DroidAlertsSettingsTabViewModel("Notifications", accounts, client.Resolve<IPlatformSpecificSettingsStorage>(),
                client.Resolve<IEmailConfirmationViewModel>(), client.Resolve<IDefaultMarginLevelsProvider>(), client.Resolve<IEmailAlertsRepository>(),
                new DeviceNotificationsSettingsProvider()));
            await Until(() => tab.CurrentTradeAccountNotificationsSettings.MarginCallAlerts.Count == 1);
            return tab.CurrentTradeAccountNotificationsSettings;
        }

        [Fact]
        public async Task An_accounts_margin_call_level_and_e_mail_alert_go_to_the_hub_and_another_device_shows_them_back()
        {
            using var first = new HubClient();
            first.Hub.AddUser("ann@example.com", "secret");
            var account = first.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            await first.SignIn();
            var settings = await OpenAlerts(first);
            var marginCall = settings.MarginCallAlerts[0];
            // A new account starts at the 100% margin level, which the formatter shows with its
            // restricted hint.
            Assert.Equal("100% (restricted)", Mobile.ViewModels.Extensions.MarginLevelExtensions.ToStringWithPercentAndHint(marginCall.SelectedMarginLevel));

            // Picking 150 from the offered levels and turning on e-mail for the second alert row
            // both go to the hub. The wait holds until the account records the 150 threshold and
            // exactly one notification.
            marginCall.SelectedMarginLevel = marginCall.DefaultMarginLevels.Single(l => l.Percent == 150m);
            settings.Alerts[1].IsEmailNotificationsEnabled = true;
            await Until(() => account.MarginCalls.Values.SingleOrDefault()?.MarginLevelThreshold == 150 && account.Notifications.Count == 1);

            // The second client is given the first client's hub, so it reads the saved settings
            // rather than starting from defaults.
            using var second = new HubClient(first.Hub);
            await second.SignIn();
            var again = await OpenAlerts(second);
            // Expected: the margin level is 150%, the first alert row is still off, and the second
            // row is on.
            Assert.Equal((150m, false, true), (again.MarginCallAlerts[0].SelectedMarginLevel.Percent, again.Alerts[0].IsEmailNotificationsEnabled,
                again.Alerts[1].IsEmailNotificationsEnabled));
        }

        [Fact]
        public async Task An_asset_classes_trading_mode_is_kept_and_shown_when_the_tab_opens_again()
        {
            using var client = new HubClient();
            client.Hub.AddUser("ann@example.com", "secret");
            client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            await client.SignIn();
            var assetClasses = client.Resolve<IAssetClassRepository>();
            await Until(() => assetClasses.IsReady);
            // The tab is resolved as a factory that takes its title, so each call builds a new
            // view model, and the reopened tab must read its state from storage.
            var open = client.Resolve<Func<string, AssetsSettingsTabViewModel>>();
            var tab = client.OnMain(() => open("Assets"));
            Assert.Equal(new[] { "Forex", "Metals", "Indices", "Crypto" }, tab.Assets.Select(a => a.Name));

            var metals = tab.Assets[1];
            // Only Metals, at index 1 of the four classes, is switched to quick trade. The other
            // three must still show Regular after reopening.
            metals.SelectedTradingOption = metals.AllowedTradingModes.Single(o => o.Value == AssetClassTradingMode.QuickTrade);

            var reopened = client.OnMain(() => open("Assets"));
            Assert.Equal(new[] { AssetClassTradingMode.Regular, AssetClassTradingMode.QuickTrade, AssetClassTradingMode.Regular, AssetClassTradingMode.Regular },
                reopened.Assets.Select(a => a.SelectedTradingOption.Value));
        }
    }
}
