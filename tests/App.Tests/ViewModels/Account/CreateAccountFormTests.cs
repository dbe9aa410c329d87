/*
 * Tests the demo account creation form and the demo withdrawal form. The creation form covers the
 * leverage choice and deposit validation. The withdrawal form covers checking the amount against
 * the account balance. Both services are Fakes whose recorded calls expose the request or amount
 * that was sent.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.FundsManagement;
using Common.Domain.User;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    public class CreateAccountFormTests
    {
        [Fact]
        public void The_leverage_picked_in_the_advanced_settings_is_shown_as_1_to_N_and_sent_with_the_request()
        {
            // USD is the only currency, and account creation always succeeds.
            var service = Fake<IAccountCreationService>.Create(out var fake, ("GetCurrencies", _ => new[] { "USD" }),
                ("CreateAccount", _ => Task.FromResult(new CIdAuthenticationResult(true, null))));
            var navigation = new RecordingNavigationService();
            var form = new CreateDemoAccountFormViewModel("Broker", service, navigation);
            var settings = form.AdvancedAccountSettingsViewModel;
            Assert.Equal("1:100", settings.Leverage.ToString()); // the default

            // Leverage options carry their numeric Value; 500 is picked here.
            settings.Leverage = settings.Leverages.First(l => l.Value == 500);
            // The summary shows the currency with the leverage as 1:N, here USD 1:500.
            Assert.Contains("USD 1:500", form.Summary);
            form.CreateAccountCommand.Execute();

            // The creation request is the first argument of the recorded CreateAccount call.
            var request = (AccountCreationRequest)fake.Calls.Single(c => c.Name == "CreateAccount").Args[0];
            Assert.Equal(500, request.Leverage);
            // After a successful creation the form goes back exactly once.
            Assert.Equal(1, navigation.BackCount);
        }
        [Fact]
        public void A_demo_deposit_that_is_not_positive_shows_its_error_and_the_account_cannot_be_created_until_it_is()
        {
            var form = new CreateDemoAccountFormViewModel("Broker", Fake<IAccountCreationService>.Create(("GetCurrencies", _ => new[] { "USD" })),
                new RecordingNavigationService());

            // Zero is not positive, so the deposit shows a value error and creation is disabled.
            form.DepositViewModel.Value = 0;
            Assert.NotNull(form.DepositViewModel.Errors[ErrorType.Value]);
            Assert.False(form.CreateAccountCommand.CanExecute());

            // A positive deposit clears the error and enables creation again.
            form.DepositViewModel.Value = 50000;
            Assert.Null(form.DepositViewModel.Errors[ErrorType.Value]);
            Assert.True(form.CreateAccountCommand.CanExecute());
        }

        [Fact]
        public void A_demo_withdrawal_above_the_balance_is_flagged_and_cannot_be_sent_while_one_within_it_is_sent()
        {
            // Balance 100 with two currency digits, trader login 12345.
            var account = Fake<ICIdTraderAccount>.Create(("get_Balance", _ => (decimal?)100m), ("get_DepositCurrencyDigits", _ => 2),
                ("get_TraderLogin", _ => 12345L));
            var funds = Fake<IDemoFundsService>.Create(out var fake, ("Withdraw", _ => Task.FromResult(new CIdAuthenticationResult(true, null))));
            var form = new WithdrawalDemoViewModel(Fake<ICurrentTraderAccountProvider>.Create(("get_CurrentTraderAccount", _ => account)), funds);
            // The account is shown as the login's text, and the digits come from the account.
            Assert.Equal(("12345", 2), (form.Account, form.AssetDigitsViewModel.Value));

            // 150 exceeds the balance of 100, so the amount is flagged and Apply is disabled.
            form.Amount = 150;
            Assert.NotNull(form.Errors[nameof(form.Amount)]);
            Assert.False(form.ApplyCommand.CanExecute());

            form.Amount = 60;
            Assert.Null(form.Errors[nameof(form.Amount)]);
            form.ApplyCommand.Execute();
            // The amount is the second argument of the recorded Withdraw call.
            Assert.Equal(60m, fake.Calls.Single(c => c.Name == "Withdraw").Args[1]);
        }
    }
}
