/*
 * Runs the sign-in screen's other jobs (sign-up, sign-out, password reset, the confirmation
 * e-mail, Google sign-in and the language picker) through their view models against Hub. Results
 * are read from the view models' errors, the connection manager's CId state and the mails Hub
 * records in Mail. SignUpScreen builds the sign-up view model on the main thread with faked
 * configuration, language control, token providers and browser. The language test sits in its own
 * class in a shared collection because it changes the process culture.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Localization;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Services.Browser;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Identity
{
    /// <summary>The sign-in screen's other jobs (sign-up, sign-out, password reset, confirmation e-mail, social sign-in,
    /// language) through the app's view models and services against the hub stand-in.</summary>
    public class IdentityJobsTests : IDisposable
    {
        private readonly HubClient _client = new HubClient();

        public void Dispose() => _client.Dispose();

        /// <summary>
        /// Every dependency except the connection manager and the navigation recorder is a Fake
        /// created with no configured members.
        /// </summary>
        private CIdCreateAccountViewModel SignUpScreen() => _client.OnMain(() => new CIdCreateAccountViewModel(_client.Manager,
            Fake<IBuildConfiguration>.Create(), Fake<ISelectLanguageControlViewModel>.Create(), Fake<IGoogleTokenProvider>.Create(),
            Fake<IFacebookTokenProvider>.Create(), Fake<IBrowserService>.Create(), new RecordingNavigationService()));

        [Fact]
        public async Task A_new_user_signs_up_lands_signed_in_signs_out_and_signs_in_again_and_a_taken_email_is_refused_under_the_email()
        {
            _client.Hub.AddUser("ann@example.com", "secret");
            var manager = _client.Manager;
            var signUp = SignUpScreen();

            signUp.EmailOrMiriNexId = "ann@example.com";
            // Without a password the sign-up command is disabled.
            Assert.False(signUp.SignUpCommand.CanExecute());
            signUp.Password = "pw";
            signUp.SignUpCommand.Execute();
            await Until(() => !signUp.IsBusy);
            // An e-mail that Hub already knows is refused, and the message sits under the e-mail
            // field.
            Assert.Equal("An account with this e-mail already exists", signUp.Errors[nameof(signUp.EmailOrMiriNexId)]);

            // The surrounding spaces are trimmed, so the signed-in user's e-mail has none.
            signUp.EmailOrMiriNexId = " new@example.com ";
            signUp.SignUpCommand.Execute();
            await Until(() => manager.CId.Status.Value.State == CIdMainConnectionState.Authenticated);
            Assert.Equal("new@example.com", manager.CId.LoggedInUser.Email);
            Assert.False(manager.CId.LoggedInUser.IsEmailConfirmed);
            // A new user starts unconfirmed and is mailed a confirmation.
            Assert.Contains(_client.Mail, m => m.To == "new@example.com" && m.Text.Contains("confirm"));

            // The only sign-out the screens offer: "change ID" on the dialog for a user without accounts.
            var dialog = new CreateFirstAccountInBrowserDialogViewModel("", "", false, Fake<IBrowserService>.Create(), manager, new RecordingNavigationService());
            // The change-ID command signs the user out of CId, so LoggedInUser becomes null.
            _client.OnMain(() => { dialog.ChangeCTraderIdCommand.Execute(); return 0; });
            await Until(() => manager.CId.LoggedInUser == null);

            // The same password works again after the sign-out, which shows the account was
            // created.
            Assert.True((await manager.LoginToCIdWithCredentials("new@example.com", "pw", true)).Succeed);
        }

        [Fact]
        public async Task Forgot_password_mails_a_reset_link_for_the_builds_broker_and_an_unknown_email_shows_the_hubs_message()
        {
            _client.Hub.AddUser("ann@example.com", "secret");
            var navigation = new RecordingNavigationService();
            var reset = _client.Resolve<ICIdPasswordResetService>();
            // The dialog opens prefilled with an e-mail Hub does not know.
            var dialog = _client.OnMain(() => new ForgotPasswordDialogViewModel("nobody@example.com", reset, navigation));

            dialog.SubmitCommand.Execute();
            // Hub's refusal is shown as the dialog's description, and no mail goes out.
            await Until(() => dialog.Description == "No account with this e-mail");
            Assert.Empty(_client.Mail);

            // Upper case and a trailing space still match the user, and the mail goes to the
            // lower-case, trimmed address.
            dialog.Email = "ANN@example.com ";
            dialog.SubmitCommand.Execute();
            // Success closes the dialog with one back navigation.
            await Until(() => navigation.BackCount == 1);
            var mail = Assert.Single(_client.Mail);
            Assert.Equal("ann@example.com", mail.To);
            // The reset mail names the build's broker.
            Assert.Contains("reset your password (Teldalio)", mail.Text);

            dialog.Email = " ";
            // A blank e-mail keeps Submit disabled.
            Assert.False(dialog.SubmitCommand.CanExecute());
        }

        [Fact]
        public async Task The_confirmation_email_is_sent_again_once_for_an_unconfirmed_user_and_not_offered_to_a_confirmed_one()
        {
            var manager = _client.Manager;
            // Signing up through the manager already mails a confirmation, which is cleared so
            // that only the resent mail is counted.
            await manager.SignUpToCId("bob@example.com", "pw", true);
            _client.Mail.Clear();
            var confirmation = _client.OnMain(() => new EmailConfirmationViewModel(_client.Resolve<ICIdLoggedInUserService>(), _client.Resolve<ICIdCommunicator>()));

            Assert.False(confirmation.IsEmailConfirmed);
            confirmation.SendConfirmationLinkCommand.Execute();
            // After one send the button title changes and the command stays disabled, so the link
            // goes out once.
            await Until(() => confirmation.SendConfirmationLinkButtonTitle == "Confirmation link sent");
            Assert.Equal("bob@example.com", Assert.Single(_client.Mail).To);
            Assert.False(confirmation.SendConfirmationLinkCommand.CanExecute());

            // Users added straight to Hub are confirmed, as the assertion below shows. The same
            // confirmation view model follows the newly signed-in user.
            _client.Hub.AddUser("cy@example.com", "pw");
            await manager.LogOutFromCId(DisconnectReason.Manually);
            await manager.LoginToCIdWithCredentials("cy@example.com", "pw", true);
            Assert.True(confirmation.IsEmailConfirmed);
            Assert.False(confirmation.SendConfirmationLinkCommand.CanExecute());
        }

        [Fact]
        public async Task A_Google_token_the_hub_cannot_verify_is_refused_and_shown_under_the_password()
        {
            // Fake members are given by name, a property by its getter name
            // get_IsGoogleAuthEnabled. The Google provider returns a token result holding
            // google-token, which Hub cannot verify.
            var login = _client.OnMain(() => new CIdLoginViewModel(_client.Manager, Fake<IBuildConfiguration>.Create(("get_IsGoogleAuthEnabled", _ => true)),
                Fake<ISelectLanguageControlViewModel>.Create(), Fake<IGoogleTokenProvider>.Create(("RequestToken", _ => Task.FromResult(new RequestExternalTokenResult(true, "google-token", null)))),
                Fake<IFacebookTokenProvider>.Create(), Fake<IBrowserService>.Create(), new RecordingNavigationService(), () => null, _ => null));

            login.LoginWithGoogleCommand.Execute();
            await Until(() => login.Errors[nameof(login.Password)] != null);

            // Hub's refusal is shown under the password field, and nobody is signed in.
            Assert.Equal("The GOOGLE sign-in could not be verified", login.Errors[nameof(login.Password)]);
            Assert.Null(_client.Manager.CId.LoggedInUser);
        }

    }

    /// <summary>The language changes the process's culture, as the app's start does: it runs beside the start tests.</summary>
    [Collection("Binding IoC")]
    public class SignInLanguageTests
    {
        /// <summary>
        /// Tests in the Binding IoC collection never run in parallel with each other, which matters
        /// because applying a language sets the process culture.
        /// </summary>
        [Fact]
        public void The_sign_in_screens_language_control_opens_the_dialog_and_a_picked_language_is_applied_and_shown()
        {
            // The thread's cultures are saved so the finally block can put them back.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            var uiCulture = System.Globalization.CultureInfo.CurrentUICulture;
            try
            {
                var navigation = new RecordingNavigationService();
                var cultureService = new CurrentCultureService();
                // Starting from en-US makes the initially shown language known.
                cultureService.ApplyCulture("en-US", CultureChangeType.Automatically);
                var languages = new LanguageRepository(new CulturesRepository());
                var control = new SelectLanguageControlViewModel(cultureService, navigation,
                    () => new SelectLanguageDialogViewModel(languages, cultureService, navigation));
                Assert.Equal("English (United States)", control.SelectedLanguage);

                control.ShowSelectLanguageDialogCommand.Execute();
                // Opening the control navigates to exactly one dialog, and that dialog lists every
                // supported language.
                var dialog = Assert.IsType<SelectLanguageDialogViewModel>(Assert.Single(navigation.Navigated));
                Assert.Equal(languages.SupportedLanguages.Count(), dialog.Languages.Count);
                // Picking German sets the current culture name, the control's shown language and
                // the thread's UI culture.
                dialog.Languages.Single(l => l.CultureName == "de-DE").SelectCommand.Execute();

                Assert.Equal("de-DE", cultureService.GetCurrentCultureName());
                Assert.Equal("Deutsch (Deutschland)", control.SelectedLanguage);
                Assert.Equal("de-DE", System.Globalization.CultureInfo.CurrentUICulture.Name);
            }
            finally
            {
                // Clearing the process-wide defaults and restoring the thread's cultures keeps the
                // change from leaking into later tests.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = null;
                System.Globalization.CultureInfo.CurrentCulture = culture;
                System.Globalization.CultureInfo.CurrentUICulture = uiCulture;
            }
        }
    }
}
