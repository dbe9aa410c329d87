/*
 * Handles sign-up with e-mail or id and password, on top of the shared base. Editing either field
 * clears the shown error and re-evaluates the sign-up command. Sign-up runs through the base's
 * busy-gated Run. Its result lands in Errors under the e-mail field. The link back to sign-in
 * either calls an override set by a combined screen or goes back in navigation.
 */
using System;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Sign-up to the identity hub with e-mail and password (or Google/Facebook); the hub's message
    /// for a refused sign-up is shown under the e-mail.
    /// </summary>
    [Export(typeof(CIdCreateAccountViewModel), InstanceKind.PerDependency)]
    public class CIdCreateAccountViewModel : CIdAuthenticationViewModelBase, ISolsatoCIdCreateAccountViewModel
    {
        private readonly MobileCommand _signUpCommand;
        private string _emailOrMiriNexId;
        private string _password;
        private string _phoneNumber;

        public CIdCreateAccountViewModel(IConnectionManager connectionManager, IBuildConfiguration buildConfiguration,
            ISelectLanguageControlViewModel selectLanguageControlViewModel, IGoogleTokenProvider googleTokenProvider,
            IFacebookTokenProvider facebookTokenProvider, IBrowserService browserService, INavigationService navigationService)
            : base(connectionManager, buildConfiguration, selectLanguageControlViewModel, googleTokenProvider, facebookTokenProvider, browserService)
        {
            // Sign-up needs an e-mail or id that is not blank and a non-empty password. For
            // example, "  " with "x" stays disabled. CreateCommand adds the not-busy condition on
            // top.
            _signUpCommand = CreateCommand(SignUp, () => !string.IsNullOrWhiteSpace(EmailOrMiriNexId) && !string.IsNullOrEmpty(Password));
            // This command is not made through CreateCommand. Its not-busy check is read only when
            // the view asks for CanExecute.
            ShowCIdLogInViewCommand = new MobileCommand(() =>
            {
                if (ShowLoginOverride != null)
                    ShowLoginOverride();
                else
                    navigationService.GoBack();
            }, () => !IsBusy);
        }

        public override string AnalyticScreenId => "CIdCreateAccount";

        public string EmailOrMiriNexId
        {
            get => _emailOrMiriNexId;
            set
            {
                if (SetProperty(ref _emailOrMiriNexId, value))
                    OnFieldChanged();
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (SetProperty(ref _password, value))
                    OnFieldChanged();
            }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        /// <summary>The phone code the phone field starts with (none: the user types it).</summary>
        public string DefaultPhoneCode => string.Empty;

        public bool IsPrivacyPolicyTextVisible => true;

        public IMobileCommand SignUpCommand => _signUpCommand;
        public IMobileCommand ShowCIdLogInViewCommand { get; }

        /// <summary>Set by a screen that shows sign-in in place (instead of going back to it).</summary>
        public Action ShowLoginOverride { get; set; }

        protected override string ErrorPropertyName => nameof(EmailOrMiriNexId);

        private async System.Threading.Tasks.Task SignUp()
        {
            // Only the e-mail or id is trimmed; the password is sent exactly as typed, and
            // keep-logged-in is always true for sign-up.
            ShowResult(await ConnectionManager.SignUpToCId(EmailOrMiriNexId.Trim(), Password, true));
        }

        /// <summary>
        /// Any edit removes the message left by the last attempt, because the base writes every
        /// error under the e-mail field.
        /// </summary>
        private void OnFieldChanged()
        {
            Errors.Clear();
            _signUpCommand.RaiseCanExecuteChanged();
        }
    }
}
