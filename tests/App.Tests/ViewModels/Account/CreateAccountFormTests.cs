using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Connection;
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
            var service = Fake<IAccountCreationService>.Create(out var fake, ("GetCurrencies", _ => new[] { "USD" }),
                ("CreateAccount", _ => Task.FromResult(new CIdAuthenticationResult(true, null))));
            var navigation = new RecordingNavigationService();
            var form = new CreateDemoAccountFormViewModel("Broker", service, navigation);
            var settings = form.AdvancedAccountSettingsViewModel;
            Assert.Equal("1:100", settings.Leverage.ToString()); // the default

            settings.Leverage = settings.Leverages.First(l => l.Value == 500);
            Assert.Contains("USD 1:500", form.Summary);
            form.CreateAccountCommand.Execute();

            var request = (AccountCreationRequest)fake.Calls.Single(c => c.Name == "CreateAccount").Args[0];
            Assert.Equal(500, request.Leverage);
            Assert.Equal(1, navigation.BackCount);
        }
    }
}
