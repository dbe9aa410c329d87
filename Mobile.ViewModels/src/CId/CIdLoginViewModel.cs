/*
 * Handles sign-in with e-mail or id and password, with keep-me-logged-in on by default. Field
 * edits clear errors and re-check the login command. Login goes through the base's busy-gated Run
 * and shows its result under the password. The sign-up link calls an override when one is set,
 * otherwise it navigates to a new create-account view model. Forgot-password opens a dialog
 * pre-filled with the typed e-mail or id.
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
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Sign-in to the identity hub with e-mail (or id) and password, or with Google/Facebook. A
    /// failed sign-in shows the hub's message under the password; a successful one changes the hub
    /// connection state, which the app's start follows.
    /// </summary>
    [Export(typeof(CIdLoginViewModel), InstanceKind.PerDependency)]
    public class CIdLoginViewModel : CIdAuthenticationViewModelBase, ISolsatoCIdLoginViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly Func<CIdCreateAccountViewModel> _createAccountViewModelFactory;
        private readonly Func<string, IForgotPasswordDialogViewModel> _forgotPasswordDialogViewModelFactory;
        private readonly MobileCommand _loginCommand;
        private string _emailOrCtid;
        private string _password;
        /// <summary>
        /// Starts true; the same value is used both for credential sign-in and, through
        /// KeepLoggedIn, for Google and Facebook sign-in.
        /// </summary>
        private bool _isKeepMeLoggedInSelected = true;

        public CIdLoginViewModel(IConnectionManager connectionManager, IBuildConfiguration buildConfiguration,
            ISelectLanguageControlViewModel selectLanguageControlViewModel, IGoogleTokenProvider googleTokenProvider,
            IFacebookTokenProvider facebookTokenProvider, IBrowserService browserService, INavigationService navigationService,
            Func<CIdCreateAccountViewModel> createAccountViewModelFactory,
            Func<string, IForgotPasswordDialogViewModel> forgotPasswordDialogViewModelFactory)
            : base(connectionManager, buildConfiguration, selectLanguageControlViewModel, googleTokenProvider, facebookTokenProvider, browserService)
        {
            _navigationService = navigationService;
            _createAccountViewModelFactory = createAccountViewModelFactory;
            _forgotPasswordDialogViewModelFactory = forgotPasswordDialogViewModelFactory;
            // Same rule as sign-up: the e-mail or id must not be blank and the password must not
            // be empty, plus the base's not-busy condition.
            _loginCommand = CreateCommand(Login, () => !string.IsNullOrWhiteSpace(EmailOrCtid) && !string.IsNullOrEmpty(Password));
            ShowHubCreateAccountViewCommand = new MobileCommand(ShowCreateAccount, () => !IsBusy);
            // The dialog gets whatever is typed now, which may be null or empty when the field was
            // never filled.
            ForgotPasswordCommand = new MobileCommand(() => _navigationService.Navigate(_forgotPasswordDialogViewModelFactory(EmailOrCtid)), () => !IsBusy);
        }

        public override string AnalyticScreenId => "CIdLogin";

        public string EmailOrCtid
        {
            get => _emailOrCtid;
            set
            {
                if (SetProperty(ref _emailOrCtid, value))
                    OnFieldChanged(nameof(EmailOrCtid));
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (SetProperty(ref _password, value))
                    OnFieldChanged(nameof(Password));
            }
        }

        public bool IsKeepMeLoggedInSelected
        {
            get => _isKeepMeLoggedInSelected;
            set => SetProperty(ref _isKeepMeLoggedInSelected, value);
        }

        public IMobileCommand LoginCommand => _loginCommand;
        public IMobileCommand ShowHubCreateAccountViewCommand { get; }
        public IMobileCommand ForgotPasswordCommand { get; }

        /// <summary>Set by a screen that shows sign-up in place (instead of navigating to it).</summary>
        public Action ShowCreateAccountOverride { get; set; }

        /// <summary>
        /// Lets the social sign-in in the base honour the checkbox instead of its default of true.
        /// </summary>
        protected override bool KeepLoggedIn => IsKeepMeLoggedInSelected;

        protected override string ErrorPropertyName => nameof(Password);

        private async System.Threading.Tasks.Task Login()
        {
            // The trimmed e-mail or id and the untrimmed password go to the connection manager. A
            // failed result lands under Password through ErrorPropertyName.
            ShowResult(await ConnectionManager.LoginToCIdWithCredentials(EmailOrCtid.Trim(), Password, IsKeepMeLoggedInSelected));
        }

        private void OnFieldChanged(string propertyName)
        {
            // Editing a field clears the message that the last attempt left.
            Errors.Clear();
            _loginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Without an override, each tap asks the factory for a new create-account view model, so
        /// no typed values carry over between visits.
        /// </summary>
        private void ShowCreateAccount()
        {
            if (ShowCreateAccountOverride != null)
                ShowCreateAccountOverride();
            else
                _navigationService.Navigate(_createAccountViewModelFactory());
        }
    }
}
