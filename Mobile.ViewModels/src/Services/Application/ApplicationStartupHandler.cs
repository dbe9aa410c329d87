using System;
using Common.Domain.CId;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Application
{
    /// <summary>
    /// The first navigation, made once: the sign-in screen unless the identity hub connection is
    /// already signed in. Signing out later brings the sign-in screen back as the only page.
    /// </summary>
    [Export(typeof(IApplicationStartupHandler))]
    public class ApplicationStartupHandler : IApplicationStartupHandler
    {
        private readonly IConnectionManager _connectionManager;
        private readonly NavigationService _navigationService;
        private readonly Func<CIdLoginViewModel> _loginViewModelFactory;

        public ApplicationStartupHandler(
            IConnectionManager connectionManager,
            NavigationService navigationService,
            Func<CIdLoginViewModel> loginViewModelFactory)
        {
            _connectionManager = connectionManager;
            _navigationService = navigationService;
            _loginViewModelFactory = loginViewModelFactory;
        }

        public bool IsStarted { get; private set; }

        private bool IsSignedIn => _connectionManager.CId.Status.Value?.State == CIdMainConnectionState.Authenticated;

        public void Start()
        {
            if (IsStarted)
                return;
            IsStarted = true;
            _connectionManager.CId.SignedOut += ShowSignIn;
            if (!IsSignedIn)
                ShowSignIn();
        }

        // No screen is named by launch links in this app: a link starts it like a plain launch.
        public void Start(string launchUri) => Start();

        private void ShowSignIn() => _navigationService.NavigateAsRoot(_loginViewModelFactory());
    }
}
