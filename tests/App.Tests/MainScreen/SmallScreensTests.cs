/*
 * Three tests cover screens reached from the main screen. The agreement test signs in through a
 * live hub client with an agreement pending and waits for the handler to navigate to the agreement
 * page. It then checks that acknowledging goes back and that the hub reports the agreement
 * confirmed. The review prompt test saves state to a temporary JSON file and reloads it in a new
 * persistence service to read what the prompt recorded. The quick trade test shares one in-memory
 * storage between two settings tabs, to show that the chosen stop-loss trigger method is kept.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Agreements;
using Common.Domain.Connection;
using Common.Domain.Persistence;
using Common.Domain.PromptReview;
using Common.Domain.Trading.Protection;
using Common.Domain.User;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Dialogs.PromptReview;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Settings.QuickTrade;
using Xunit;

namespace App.Tests.MainScreen
{
    /// <summary>The smaller screens that hang off the main screen: the licence agreement, the review prompt, the quick trade settings.</summary>
    public class SmallScreensTests
    {
        [Fact]
        public async Task A_user_who_has_not_acknowledged_the_updated_agreement_gets_the_dialog_after_signing_in_and_acknowledging_tells_the_hub()
        {
            using var client = new HubClient();
            client.Hub.AddUser("ann@example.com", "pw");
            // This marks the user as having an agreement still to acknowledge, which is what makes
            // the dialog appear after sign-in.
            client.Hub.SetEulaPending("ann@example.com");
            var navigation = new RecordingNavigationService();
            var build = Fake<IBuildConfiguration>.Create(("get_AgreementNeedConfirm", _ => true), ("get_ShareTermsLink", _ => "https://terms.example/"));
            var browser = Fake<IBrowserService>.Create(out var browserFake);
            var service = client.Resolve<IEulaConfirmationService>();
            // The handler is built on the main thread and its reference is not kept; it reacts to
            // the sign-in that follows.
            client.OnMain(() => new EulaConfirmationHandler(build, client.Resolve<ICIdMainConnectionStatusProvider>(), service, browser, navigation));

            Assert.True((await client.OnMain(() => client.Manager.LoginToCIdWithCredentials("ann@example.com", "pw", true))).Succeed);
            // Navigation to the dialog happens asynchronously after sign-in, so the test polls for
            // it.
            await HubClient.Until(() => navigation.Navigated.Count == 1);
            var eula = Assert.IsType<EulaViewModel>(navigation.Navigated.Single());
            eula.MoreDetailsCommand.Execute();
            // More details opens the terms link taken from the build configuration.
            Assert.Equal("https://terms.example/", browserFake.Calls.Single().Args[0]);

            eula.AcknowledgeAndContinueCommand.Execute();
            // Acknowledging goes back from the dialog; the test polls because this completes
            // asynchronously.
            await HubClient.Until(() => navigation.BackCount == 1);
            Assert.True(await client.OnMain(() => service.IsConfirmedAsync()));
        }

        [Fact]
        public void The_review_prompt_records_when_it_was_shown_and_each_redirect_to_the_store_in_the_apps_saved_state()
        {
            // Each run gets a unique temporary file, so no state from another run is read.
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".json");
            // Each call builds a new persistence service over the same file, so a later one sees
            // only what was saved to it.
            PersistenceService State() => PersistenceService.InFile(file, new Core.Mapper.Configuration.MapModule[] { new Common.Domain.MobileDomainMapModule() },
                new Common.Domain.Persistence.Initialization.MementoFactory());
            var state = State();
            var navigation = new RecordingNavigationService();
            var browser = Fake<IBrowserService>.Create(out var browserFake);
            var build = Fake<IBuildConfiguration>.Create(("get_MarketUrl", _ => "https://store.example/app"));
            var prompt = new PromptReviewViewModel(new PromptReviewParameters(30.5m), build, new PromptReviewPersistenceService(state), browser, navigation);
            // Submitting opens the store link in the external browser, records the redirect and
            // the shown time, and goes back, as the checks below confirm.
            prompt.SubmitCommand.Execute();
            // Wait blocks until the state has been written to the file.
            state.SaveAsync().Wait();

            var next = State();
            next.LoadAsync();
            var kept = new PromptReviewPersistenceService(next);
            Assert.NotNull(kept.LastPromptReviewDialogShown);
            // One submit gives exactly one redirect date.
            Assert.Single(kept.RedirectToStoreDates);
            Assert.Equal(("OpenExternalBrowser", "https://store.example/app"), (browserFake.Calls.Single().Name, (string)browserFake.Calls.Single().Args[0]));
            Assert.Equal(1, navigation.BackCount);
        }

        [Fact]
        public void The_quick_trade_stop_loss_offers_the_trigger_sides_as_list_options_and_keeps_the_chosen_one()
        {
            // One in-memory storage is shared by both tabs and holds the saved settings between
            // them.
            var storage = new SettingsAndDialogTests.MemoryStorage();
            var provider = Fake<ICurrentTraderAccountProvider>.Create();
            IStopLossViewModel stopLoss = new GenericQuickTradeSettingsTabViewModel("Quick trade", "Broker", storage, provider).StopLossViewModel;

            // These are the options in order, so index 3 is Double opposite.
            Assert.Equal(new[] { "Trade", "Opposite", "Double trade", "Double opposite" }, stopLoss.TriggerMethods.Select(o => o.Title));
            // Trade is selected before anything is chosen.
            Assert.Equal(OrderTriggerMethod.Trade, stopLoss.SelectedTriggerMethod.Value);
            stopLoss.SelectedTriggerMethod = stopLoss.TriggerMethods[3];

            // A second tab over the same storage reads the saved choice back.
            IStopLossViewModel reopened = new GenericQuickTradeSettingsTabViewModel("Quick trade", "Broker", storage, provider).StopLossViewModel;
            // Assert.Same shows that the selection is an entry of the new tab's own list.
            Assert.Same(reopened.TriggerMethods[3], reopened.SelectedTriggerMethod);
        }
    }
}
