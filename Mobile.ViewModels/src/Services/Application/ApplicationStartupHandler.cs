using System;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.Domain.Parameters;
using Common.Domain.Partner;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Application
{
    /// <summary>
    /// The first navigation, made once: the trade app when the identity hub connection is signed
    /// in, else the sign-in screen. From then on signing in shows the trade app and signing out the
    /// sign-in screen, each as the only page; a sign-in again after a lost connection leaves the screens as they are. A signed-in
    /// user without trading accounts is offered to open the first one at the broker (or to sign in with another id). While
    /// the platform is in maintenance its screen shows over the others (it closes itself when maintenance ends).
    /// </summary>
    [Export(typeof(IApplicationStartupHandler))]
    public class ApplicationStartupHandler : IApplicationStartupHandler
    {
        private readonly IConnectionManager _connectionManager;
        private readonly NavigationService _navigationService;
        private readonly Func<CIdLoginViewModel> _loginViewModelFactory;
        private readonly Func<TradeAppViewModel> _tradeAppViewModelFactory;
        private readonly IAccountsFromAllBrokersRepository _accounts;
        private readonly IBrokerConfigurationRepository _brokerConfigurations;
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICTraderIBParametersStorage _ibParameters;
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        private readonly IUIThreadTimerFactory _timerFactory;

        public ApplicationStartupHandler(
            IConnectionManager connectionManager,
            NavigationService navigationService,
            Func<CIdLoginViewModel> loginViewModelFactory,
            Func<TradeAppViewModel> tradeAppViewModelFactory,
            IAccountsFromAllBrokersRepository accounts,
            IBrokerConfigurationRepository brokerConfigurations,
            IBrowserService browserService,
            IBuildConfiguration buildConfiguration,
            ICTraderIBParametersStorage ibParameters,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            IUIThreadTimerFactory timerFactory)
        {
            _maintenanceModeInfoService = maintenanceModeInfoService;
            _timerFactory = timerFactory;
            _buildConfiguration = buildConfiguration;
            _ibParameters = ibParameters;
            _accounts = accounts;
            _brokerConfigurations = brokerConfigurations;
            _browserService = browserService;
            _connectionManager = connectionManager;
            _navigationService = navigationService;
            _loginViewModelFactory = loginViewModelFactory;
            _tradeAppViewModelFactory = tradeAppViewModelFactory;
        }

        public bool IsStarted { get; private set; }

        private bool IsSignedIn => _connectionManager.CId.Status.Value?.State == CIdMainConnectionState.Authenticated;

        public void Start()
        {
            if (IsStarted)
                return;
            IsStarted = true;
            _connectionManager.CId.LoggedIn += _ =>
            {
                if (!_connectionManager.CId.IsReconnected)
                    ShowTradeApp();
            };
            _connectionManager.CId.SignedOut += ShowSignIn;
            _accounts.IsReadyChanged += OfferFirstAccount;
            _maintenanceModeInfoService.MaintenanceModeChanged += ShowMaintenance;
            if (IsSignedIn)
                ShowTradeApp();
            else
                ShowSignIn();
            ShowMaintenance(_maintenanceModeInfoService.MaintenanceMode);
        }

        private void ShowMaintenance(Common.Domain.MaintenanceMode.MaintenanceMode mode)
        {
            if (mode.IsMaintenanceMode)
                _navigationService.Navigate(new MaintenanceModeViewModel(_maintenanceModeInfoService, _navigationService, _timerFactory, mode.Message, mode.EndTimeUtc));
        }

        /// <summary>
        /// No screen is named by launch links in this app: a link starts it like a plain launch. A referral link (the
        /// app's link host with the inviting partner's id, as the invite link gives it) keeps that id for the sign-up.
        /// </summary>
        public void Start(string launchUri)
        {
            if (Uri.TryCreate(launchUri, UriKind.Absolute, out var uri) && uri.Host == _buildConfiguration.DeeplinkHost
                && System.Web.HttpUtility.ParseQueryString(uri.Query)["partnerId"] is { Length: > 0 } partnerId)
                _ibParameters.SetPartnerIdParameter(partnerId);
            Start();
        }

        private void ShowTradeApp() => _navigationService.NavigateAsRoot(_tradeAppViewModelFactory());

        private void OfferFirstAccount()
        {
            if (!IsSignedIn || !_accounts.IsReady || _accounts.AllLinkedAccounts.Any())
                return;
            var url = _brokerConfigurations.CurrentBrokerConfiguration?.AccountCreationUrl;
            _navigationService.Navigate(new CreateFirstAccountInBrowserDialogViewModel(url, url, false, _browserService, _connectionManager, _navigationService));
        }

        private void ShowSignIn() => _navigationService.NavigateAsRoot(_loginViewModelFactory());
    }
}
