using System;
using Common.Domain.CId;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Application
{
    /// <summary>
    /// The first navigation, made once: the trade app when the identity hub connection is signed
    /// in, else the sign-in screen. From then on signing in shows the trade app and signing out the
    /// sign-in screen, each as the only page.
    /// </summary>
    [Export(typeof(IApplicationStartupHandler))]
    public class ApplicationStartupHandler : IApplicationStartupHandler
    {
        private readonly IConnectionManager _connectionManager;
        private readonly NavigationService _navigationService;
        private readonly Func<CIdLoginViewModel> _loginViewModelFactory;
        private readonly Func<TradeAppViewModel> _tradeAppViewModelFactory;

        public ApplicationStartupHandler(
            IConnectionManager connectionManager,
            NavigationService navigationService,
            Func<CIdLoginViewModel> loginViewModelFactory,
            Func<TradeAppViewModel> tradeAppViewModelFactory)
        {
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
            _connectionManager.CId.LoggedIn += _ => ShowTradeApp();
            _connectionManager.CId.SignedOut += ShowSignIn;
            if (IsSignedIn)
                ShowTradeApp();
            else
                ShowSignIn();
        }

        // No screen is named by launch links in this app: a link starts it like a plain launch.
        public void Start(string launchUri) => Start();

        private void ShowTradeApp() => _navigationService.NavigateAsRoot(_tradeAppViewModelFactory());

        private void ShowSignIn() => _navigationService.NavigateAsRoot(_loginViewModelFactory());
    }
}
