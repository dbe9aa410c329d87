/*
 * Builds the main menu's head from injected services. It keeps the given linked-accounts selector,
 * wraps the logged-in user service in a new CId details view model, and turns each header action
 * into a command. The commands call their factories only when they run, so each tap asks for a new
 * manage-profile or create-account view model and then navigates to it.
 */
using System;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The head of the main menu: the signed-in hub user and the linked accounts to switch between;
    /// the logo opens the hub's troubleshooting page, the create-account button opens the account form
    /// of the brokers the hub offers.
    /// </summary>
    [Export(typeof(INavigationHeaderViewModel))]
    public class NavigationHeaderViewModel : NotifyPropertyChangedBase, INavigationHeaderViewModel
    {
        public NavigationHeaderViewModel(IBuildConfiguration buildConfiguration, IBrowserService browserService,
            INavigationService navigationService, Func<ICreateCrossBrokerAccountViewModel> createAccount,
            ILinkedAccountsSelectorViewModel linkedAccountsSelectorViewModel, ICIdLoggedInUserService loggedInUserService,
            Func<IManageProfileViewModel> manageProfile)
        {
            LinkedAccountsSelectorViewModel = linkedAccountsSelectorViewModel;
            // Built here from the injected user service rather than injected itself.
            CurrentCIdDetailsViewModel = new CurrentCIdDetailsViewModel(loggedInUserService);
            ShowManageAccountsCommand = new MobileCommand(() => navigationService.Navigate(manageProfile()));
            // The troubleshooting URL is read from the build configuration each time the command
            // runs, not once at construction.
            TroubleshootingClickCommand = new MobileCommand(() => browserService.OpenInternalBrowser(buildConfiguration.CBraltarTroubleshootingUrl));
            OpenAccountCommand = new MobileCommand(() => navigationService.Navigate(createAccount()));
        }

        public ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        public ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        public IMobileCommand TroubleshootingClickCommand { get; }

        public IMobileCommand OpenAccountCommand { get; }

        public IMobileCommand ShowManageAccountsCommand { get; }
    }
}
