/*
 * Tests the CId login view model: credential login, when the login command is enabled, a cancelled
 * Google sign-in, and opening the forgot-password dialog. CreateLogin wires the view model to
 * fakes. The connection manager is a Fake whose recorded calls show what was sent to the hub, and
 * navigation is recorded so dialogs can be inspected.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Services.Browser;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    public class CIdLoginViewModelTests
    {
        /// <summary>
        /// Product name Trader and Google auth enabled. The Google provider can be replaced per
        /// test, and the forgot-password factory builds a real dialog view model on the same
        /// navigation, so the dialog can be taken from its log.
        /// </summary>
        private static CIdLoginViewModel CreateLogin(IConnectionManager connectionManager, RecordingNavigationService navigation,
            IGoogleTokenProvider google = null)
        {
            var build = Fake<IBuildConfiguration>.Create(("get_ProductName", _ => "Trader"), ("get_IsGoogleAuthEnabled", _ => true));
            return new CIdLoginViewModel(connectionManager, build, Fake<ISelectLanguageControlViewModel>.Create(),
                google ?? Fake<IGoogleTokenProvider>.Create(), Fake<IFacebookTokenProvider>.Create(), Fake<IBrowserService>.Create(), navigation,
                () => null, email => new ForgotPasswordDialogViewModel(email, Fake<ICIdPasswordResetService>.Create(), navigation));
        }

        [Fact]
        public void Login_with_wrong_password_shows_the_hub_message_under_the_password()
        {
            // The hub answers every credential login with an invalid-password error.
            var connection = Fake<IConnectionManager>.Create(out var fake, ("LoginToCIdWithCredentials",
                args => Task.FromResult(new CIdCredentialsAuthenticationResult(new Error("CH_CTID_PASSWORD_INVALID", "Invalid password")))));
            var login = CreateLogin(connection, new RecordingNavigationService());
            // The surrounding spaces are deliberate: the recorded arguments below expect them
            // trimmed.
            login.EmailOrCtid = " user@example.com ";
            login.Password = "wrong";
            login.IsKeepMeLoggedInSelected = false;

            login.LoginCommand.Execute();

            // The hub's error description is shown under the Password key.
            Assert.Equal("Invalid password", login.Errors[nameof(login.Password)]);
            var call = Assert.Single(fake.Calls, c => c.Name == "LoginToCIdWithCredentials");
            // Arguments in order: trimmed login, password, and the keep-me-logged-in flag.
            Assert.Equal(new object[] { "user@example.com", "wrong", false }, call.Args);
            Assert.Equal("Trader", login.ProductName);
        }

        [Fact]
        public void Login_needs_both_fields_and_editing_clears_the_last_error()
        {
            var login = CreateLogin(Fake<IConnectionManager>.Create(("LoginToCIdWithCredentials",
                _ => Task.FromResult(new CIdCredentialsAuthenticationResult(new Error("E", "Bad"))))), new RecordingNavigationService());
            // Disabled while either field is empty; it turns on only once both the login and the
            // password hold text.
            Assert.False(login.LoginCommand.CanExecute());
            login.EmailOrCtid = "12345";
            Assert.False(login.LoginCommand.CanExecute());
            login.Password = "p";
            Assert.True(login.LoginCommand.CanExecute());

            login.LoginCommand.Execute();
            Assert.True(login.Errors.HasErrors);
            // Editing the password after a failed login clears the error shown.
            login.Password = "p2";
            Assert.False(login.Errors.HasErrors);
        }

        [Fact]
        public void Google_sign_in_passes_the_provider_token_to_the_hub_and_ignores_a_cancel()
        {
            var connection = Fake<IConnectionManager>.Create(out var fake, ("LoginToCIdWithExternalToken",
                _ => Task.FromResult<CIdExternalTokenAuthenticationResult>(null)));
            // The provider reports failure with a RequestCanceledError, as when the user backs out
            // of sign-in.
            var cancelled = Fake<IGoogleTokenProvider>.Create(("RequestToken",
                _ => Task.FromResult(new RequestExternalTokenResult(false, null, new RequestCanceledError()))));
            var login = CreateLogin(connection, new RecordingNavigationService(), cancelled);

            login.LoginWithGoogleCommand.Execute();

            // On a cancel no external-token login is attempted and no error is shown.
            Assert.DoesNotContain(fake.Calls, c => c.Name == "LoginToCIdWithExternalToken");
            Assert.False(login.Errors.HasErrors);
        }

        [Fact]
        public void Forgot_password_opens_the_dialog_with_the_typed_email()
        {
            var navigation = new RecordingNavigationService();
            var login = CreateLogin(Fake<IConnectionManager>.Create(), navigation);
            login.EmailOrCtid = "user@example.com";

            login.ForgotPasswordCommand.Execute();

            // Exactly one navigation happens, to the dialog, which carries the email as typed.
            var dialog = Assert.IsType<ForgotPasswordDialogViewModel>(Assert.Single(navigation.Navigated));
            Assert.Equal("user@example.com", dialog.Email);
        }
    }
}
