/*
 * Tests that quick trade settings persist and are forced off for a limited-risk account. Both tabs
 * share one MemoryStorage, so the reopened tab reads what the first tab wrote. The current account
 * comes from a Fake provider whose limited-risk flag can change during the test.
 */
using Common.Domain.CId.Account;
using Common.Domain.User;
using Mobile.ViewModels.Settings.QuickTrade;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    public class QuickTradeSettingsTests
    {
        [Fact]
        public void Quick_trade_settings_are_kept_and_stay_off_for_a_limited_risk_account()
        {
            var storage = new SettingsAndDialogTests.MemoryStorage();
            // The handler reads this captured local on every call, so changing it later changes
            // the account mid-test.
            var limitedRisk = false;
            var account = Fake<ICIdTraderAccount>.Create(("get_IsLimitedRisk", _ => limitedRisk));
            var provider = Fake<ICurrentTraderAccountProvider>.Create(("get_CurrentTraderAccount", _ => account));
            var settings = new GenericQuickTradeSettingsTabViewModel("Quick trade", "Broker", storage, provider);

            settings.IsQuickTradeModeEnabled = true;
            settings.SelectedMode = settings.ModeOptions[0];
            settings.StopLossViewModel.IsEnabled = true;
            // Zero pips is invalid: the stop loss shows an error, yet the enabled state set above
            // is still saved.
            settings.StopLossViewModel.PipsValue = 0;

            var reopened = new GenericQuickTradeSettingsTabViewModel("Quick trade", "Broker", storage, provider);
            Assert.True(reopened.IsQuickTradeModeEnabled);
            Assert.Equal(settings.ModeOptions[0].Value, reopened.SelectedMode.Value);
            Assert.True(reopened.StopLossViewModel.IsEnabled);
            Assert.NotNull(settings.StopLossViewModel.Errors["PipsValue"]);

            limitedRisk = true;
            // For a limited-risk account quick trade is not allowed and reads as disabled, even
            // though storage holds true.
            Assert.False(reopened.IsQuickTradeModeAllowed);
            Assert.False(reopened.IsQuickTradeModeEnabled);
            // Turning it off while it is not allowed leaves the stored value true.
            reopened.IsQuickTradeModeEnabled = false;
            Assert.True((bool)storage.Values["QuickTrade.Enabled"]);
        }
    }
}
