/*
 * Base for the hub's sign-in and sign-up screens. It exposes the shared bindings and wraps every
 * request command in a busy gate. Each command made through CreateCommand is recorded, so changing
 * IsBusy re-evaluates all of them at once. Requests go through Run, and each outcome comes back
 * through ShowResult. That method writes one message into Errors under the property name a
 * subclass picks. Social sign-in first asks a provider for a token and then hands the token to the
 * connection manager.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// What the sign-in and sign-up screens share: the product name, the language picker, Google and
    /// Facebook sign-in, the troubleshooting page and the field errors. While a request runs the
    /// commands are disabled.
    /// </summary>
    public abstract class CIdAuthenticationViewModelBase : NotifyPropertyChangedBase, INavigatableViewModel, IViewModelWithValidation
    {
        private readonly IGoogleTokenProvider _googleTokenProvider;
        private readonly IFacebookTokenProvider _facebookTokenProvider;
        private bool _isBusy;

        protected CIdAuthenticationViewModelBase(IConnectionManager connectionManager, IBuildConfiguration buildConfiguration,
            ISelectLanguageControlViewModel selectLanguageControlViewModel, IGoogleTokenProvider googleTokenProvider,
            IFacebookTokenProvider facebookTokenProvider, IBrowserService browserService)
        {
            ConnectionManager = connectionManager;
            BuildConfiguration = buildConfiguration;
            SelectLanguageControlViewModel = selectLanguageControlViewModel;
            _googleTokenProvider = googleTokenProvider;
            _facebookTokenProvider = facebookTokenProvider;
            // The social commands go through CreateCommand, so they are also disabled while busy;
            // the build configuration flag decides whether each one can run at all.
            LoginWithGoogleCommand = CreateCommand(() => LoginWithExternalToken(_googleTokenProvider, ExternalTokenType.Google), () => IsGoogleAuthEnabled);
            LoginWithFacebookCommand = CreateCommand(() => LoginWithExternalToken(_facebookTokenProvider, ExternalTokenType.Facebook), () => IsFacebookAuthEnabled);
            // Built directly rather than through CreateCommand, so it stays usable while a request
            // runs; it is disabled when the troubleshooting address is null or empty.
            TroubleshootingClickCommand = new MobileCommand(() => browserService.OpenSystemPreferredBrowser(buildConfiguration.CBraltarTroubleshootingUrl),
                () => !string.IsNullOrEmpty(buildConfiguration.CBraltarTroubleshootingUrl));
        }

        public abstract string AnalyticScreenId { get; }

        protected IConnectionManager ConnectionManager { get; }
        protected IBuildConfiguration BuildConfiguration { get; }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string ProductName => BuildConfiguration.ProductName;

        public ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }

        public bool IsGoogleAuthEnabled => BuildConfiguration.IsGoogleAuthEnabled;
        public bool IsFacebookAuthEnabled => BuildConfiguration.IsFacebookAuthEnabled;
        public bool IsSocialAuthEnabled => IsGoogleAuthEnabled || IsFacebookAuthEnabled;

        public IMobileCommand LoginWithGoogleCommand { get; }
        public IMobileCommand LoginWithFacebookCommand { get; }
        public IMobileCommand TroubleshootingClickCommand { get; }

        /// <summary>True while a sign-in or sign-up request runs.</summary>
        public bool IsBusy
        {
            get => _isBusy;
            private set
            {
                // SetProperty returns true only on a real change, so the commands are re-evaluated
                // once when a request starts and once when it ends.
                if (SetProperty(ref _isBusy, value))
                    OnCommandsStateChanged();
            }
        }

        /// <summary>The keep-me-logged-in choice that social sign-in uses.</summary>
        protected virtual bool KeepLoggedIn => true;

        /// <summary>The property under which a failed request's message is shown.</summary>
        protected abstract string ErrorPropertyName { get; }

        /// <summary>
        /// Field initializers run before the constructor body, so this list already exists when the
        /// constructor (and subclass constructors) call CreateCommand.
        /// </summary>
        private readonly System.Collections.Generic.List<MobileCommand> _commands = new System.Collections.Generic.List<MobileCommand>();

        /// <summary>A command that runs one request at a time and is disabled while one runs.</summary>
        protected MobileCommand CreateCommand(System.Func<Task> request, System.Func<bool> canExecute = null)
        {
            // The action starts Run and does not wait for it. A null canExecute counts as true, so
            // the command is then gated by IsBusy alone.
            var command = new MobileCommand(() => _ = Run(request), () => !IsBusy && (canExecute?.Invoke() ?? true));
            _commands.Add(command);
            return command;
        }

        protected void OnCommandsStateChanged()
        {
            foreach (var command in _commands)
                command.RaiseCanExecuteChanged();
        }

        protected async Task Run(System.Func<Task> request)
        {
            // IsBusy is set before the first await, so a second tap cannot start another request.
            // The finally block clears it even when the request throws.
            IsBusy = true;
            try
            {
                await request();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>Shows a failed result's message; a success clears the errors.</summary>
        protected void ShowResult(CIdAuthenticationResult result)
        {
            // Errors are cleared first, so a success leaves nothing shown. A failure with no error
            // object shows an empty message under ErrorPropertyName.
            Errors.Clear();
            if (!result.Succeed)
                Errors[ErrorPropertyName] = result.Error?.Description ?? string.Empty;
        }

        private async Task LoginWithExternalToken(IExternalTokenProvider tokenProvider, ExternalTokenType tokenType)
        {
            var tokenResult = await tokenProvider.RequestToken();
            // A token result that succeeded but carries no token is treated like a failure; errors
            // from earlier attempts are left as they are.
            if (!tokenResult.Succeed || tokenResult.Token == null)
            {
                // A cancelled provider dialog is not an error to show.
                if (tokenResult.Error != null && !(tokenResult.Error is RequestCanceledError))
                    Errors[ErrorPropertyName] = tokenResult.Error.Description;
                return;
            }

            // KeepLoggedIn is virtual: it is always true here, while the sign-in screen passes its
            // checkbox instead.
            ShowResult(await ConnectionManager.LoginToCIdWithExternalToken(tokenResult.Token, tokenType, KeepLoggedIn));
        }
    }
}
