using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    public class AlertsSettingsTests
    {
        [Fact]
        public void Email_alerts_of_each_account_change_only_with_a_confirmed_email_and_are_kept_per_account()
        {
            var storage = new SettingsAndDialogTests.MemoryStorage();
            var confirmed = false;
            var confirmation = Fake<IEmailConfirmationViewModel>.Create(("get_IsEmailConfirmed", _ => confirmed));
            ICIdTraderAccount Account(long id) => Fake<ICIdTraderAccount>.Create(("get_CtidTraderAccountId", _ => id), ("get_BrokerTitle", _ => "Broker"));
            var accounts = Fake<IVisibleLinkedAccountRepository>.Create(("get_Accounts", _ => new RepositoryItemsCollection<ICIdTraderAccount>(new[] { Account(1), Account(2) })));
            var levels = Fake<IDefaultMarginLevelsProvider>.Create(("get_DefaultMarginLevels", _ => new[] { 50m, 100m }), ("get_RestrictedMarginLevel", _ => 100m));
            var tab = new DroidAlertsSettingsTabViewModel("Alerts", accounts, storage, confirmation, levels);
            var settings = tab.CurrentTradeAccountNotificationsSettings;

            Assert.False(tab.IsEnabled);
            Assert.True(tab.ShowEmailConfirmationBlock);
            settings.Alerts[0].IsEmailNotificationsEnabled = true;
            Assert.False(settings.Alerts[0].IsEmailNotificationsEnabled);

            confirmed = true;
            settings.Alerts[0].IsEmailNotificationsEnabled = true;
            settings.MarginCallAlerts[0].SelectedMarginLevel = settings.MarginCallAlerts[0].DefaultMarginLevels[1];
            Assert.True(settings.Alerts[0].IsEmailNotificationsEnabled);
            Assert.True(settings.MarginCallAlerts[0].DefaultMarginLevels[1].IsRestricted);

            settings.TradeAccountsViewModel.CurrentAccount = settings.TradeAccountsViewModel.Accounts[1];
            Assert.False(settings.Alerts[0].IsEmailNotificationsEnabled);
            settings.TradeAccountsViewModel.CurrentAccount = settings.TradeAccountsViewModel.Accounts[0];
            Assert.True(settings.Alerts[0].IsEmailNotificationsEnabled);
            Assert.Equal(100m, settings.MarginCallAlerts[0].SelectedMarginLevel.Percent);
        }
    }
}
