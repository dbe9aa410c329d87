using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.CId.Agreements;
using Common.Domain.Connection;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    /// <summary>
    /// While the build asks for the licence agreement to be confirmed (AgreementNeedConfirm), each sign-in to the identity hub (not a reconnection)
    /// asks the hub whether the user has acknowledged the end user licence agreement; if not, the EULA dialog is shown (its
    /// "more details" opens the build's terms link).
    /// </summary>
    public sealed class EulaConfirmationHandler
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IEulaConfirmationService _confirmationService;
        private readonly IBrowserService _browserService;
        private readonly INavigationService _navigationService;

        public EulaConfirmationHandler(IBuildConfiguration buildConfiguration, ICIdMainConnectionStatusProvider cidConnection,
            IEulaConfirmationService confirmationService, IBrowserService browserService, INavigationService navigationService)
        {
            _buildConfiguration = buildConfiguration;
            _confirmationService = confirmationService;
            _browserService = browserService;
            _navigationService = navigationService;
            if (!buildConfiguration.AgreementNeedConfirm)
                return;
            cidConnection.LoggedIn += _ =>
            {
                if (!cidConnection.IsReconnected)
                    Check();
            };
            if (cidConnection.Status.Value?.State == CIdMainConnectionState.Authenticated)
                Check();
        }

        private async void Check()
        {
            if (await _confirmationService.IsConfirmedAsync() == false)
                _navigationService.Navigate(new EulaViewModel(_buildConfiguration.ShareTermsLink, _browserService, _navigationService, _confirmationService));
        }
    }
}
