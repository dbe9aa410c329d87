/*
 * Tests two account services: renaming an account through the hub communicator, and listing
 * brokers in the cross-broker account creation view model. Every dependency is a Fake proxy whose
 * named handlers answer property getters and methods. The rename test reads the call the Fake
 * recorded to check the request that was sent. The broker test checks how brokers are grouped,
 * ordered and filtered, and which creation modes each selected broker allows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Parameters;
using Core.BrokerConfiguration;
using Core.Connection.Protobuf.CId.Messages;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Services.CId;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    public class AccountServicesTests
    {
        [Fact]
        public async Task Renaming_an_account_sends_its_hub_id_and_name_from_the_main_thread_and_answers_with_the_hub_result()
        {
            // Sent from the main thread, where the hub's reply completes the request (the caller here is another thread).
            using var main = new HubClient.MainThread();
            // Set inside the handler so the later assertion reflects which thread was current at
            // the moment the request went out.
            var sentOnMain = false;
            var communicator = Fake<ICIdCommunicator>.Create(out var fake, ("SendRequestAsTask", args =>
            {
                sentOnMain = main.CheckAccess();
                // The hub answers with a failed result carrying an error, so the test shows that
                // the service passes the hub's failure and its description back to the caller.
                return Task.FromResult(new RequestResult<ProtoCIDSetCtidTraderAccountNameRes>(false, null, new Error("CH_ACCESS_DENIED", "Denied")));
            }));
            var account = Fake<ICIdTraderAccount>.Create(("get_CtidTraderAccountId", _ => 42L));

            var result = await new TradingAccountsManagementService(communicator, main).Rename(account, "Main");

            // Assert.Single also checks that the communicator was called exactly once; the request
            // is that call's first argument.
            var request = Assert.IsType<ProtoCIDSetCtidTraderAccountNameReq>(Assert.Single(fake.Calls).Args[0]);
            Assert.Equal(42L, request.CtidTraderAccountId);
            Assert.Equal("Main", request.AccountName);
            Assert.True(sentOnMain);
            Assert.False(result.Succeed);
            Assert.Equal("Denied", result.Error.Description);
        }

        [Fact]
        public void Cross_broker_selector_lists_the_brokers_not_suspended_by_group_in_sorting_order_live_only_where_creation_is_enabled()
        {
            // Local factory for broker configurations; creation defaults to enabled and suspension
            // to off, so each entry below states only what differs.
            IBrokerConfiguration Broker(string name, int order, string group, bool creation = true, bool suspended = false) =>
                Fake<IBrokerConfiguration>.Create(("get_Name", _ => name), ("get_SortingNumber", _ => order), ("get_CrossBrokerGroupName", _ => group),
                    ("get_IsAccountCreationEnabled", _ => creation), ("get_IsSuspended", _ => suspended));
            // Five brokers: A and B in Main with orders 1 and 2, C in Other, Closed in Main
            // without account creation, and S in Main but suspended. They are keyed by name
            // because the repository's Set is a dictionary.
            var set = new[] { Broker("B", 2, "Main"), Broker("A", 1, "Main"), Broker("C", 0, "Other"), Broker("Closed", 0, "Main", creation: false), Broker("S", 0, "Main", suspended: true) }
                .ToDictionary(b => b.Name);
            var repository = Fake<IBrokerConfigurationRepository>.Create(("get_Set", _ => set));

            var viewModel = new CreateCrossBrokerAccountViewModel(repository, Fake<IAccountCreationService>.Create(), null, new RecordingNavigationService());

            // Flattens the selector list into strings: group headers in brackets, broker items by
            // title, and any other entry (a separator) as a dash.
            var entries = viewModel.Brokers.Select(b => b switch
            {
                IBrokerGroupItemSelectorViewModel g => "[" + g.Title + "]",
                IBrokerItemSelectorViewModel i => i.BrokerTitle,
                _ => "-"
            });
            // Other comes first, then a separator, then Main with Closed (order 0) before A (1)
            // and B (2). S is absent because it is suspended, while Closed stays listed although
            // it cannot create accounts.
            Assert.Equal(new[] { "[Other]", "C", "-", "[Main]", "Closed", "A", "B" }, entries);
            // Right after construction, before any broker is chosen, the view model reports its
            // settings as still loading.
            Assert.True(viewModel.IsGuiSettingsLoading);
            // The first broker item is C, which allows creation, so live in-app creation is
            // allowed and a live form is built.
            viewModel.SelectedBroker = viewModel.Brokers.OfType<IBrokerItemSelectorViewModel>().First();
            Assert.True(viewModel.IsLiveAccountInAppCreationAllowed);
            Assert.NotNull(viewModel.LiveFormViewModel);
            // A broker without account creation takes demo accounts only.
            viewModel.SelectedBroker = viewModel.Brokers.OfType<IBrokerItemSelectorViewModel>().Single(b => b.BrokerTitle == "Closed");
            Assert.False(viewModel.IsLiveAccountCreationAllowed);
            Assert.True(viewModel.IsDemoAccountInAppCreationAllowed);
        }
    }
}
