/*
 * Builds the main menu's items once, in the constructor, and holds the open state the drawer binds
 * to. Each screen item closes the menu and navigates to a view model obtained from its factory
 * only when tapped. The settings item also gets the culture services. The sign-out item closes the
 * menu and logs out through the connection manager. The same object serves as the drawer's view
 * model and as the service other code uses to open or close the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Settings;

namespace Mobile.Droid.ViewModels.Menu
{
    /// <summary>
    /// The main menu's view model; it holds the menu's open state for the drawer and the services
    /// that open or close the menu. A tap on an item closes the menu and opens the item's screen;
    /// the last item, unless the build disables it, signs the user out of the identity hub.
    /// </summary>
    public class DroidMenuViewModel : IDroidMenuViewModel, IMainMenuVisibilityService
    {
        private readonly INavigationService _navigationService;
        private bool _isOpened;

        public DroidMenuViewModel(
            IBalanceLineViewModel balanceLineViewModel,
            INavigationHeaderViewModel navigationHeaderViewModel,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration,
            ICurrentCultureService currentCultureService,
            ICulturesRepository culturesRepository,
            ISettingsViewModelFactory settingsViewModelFactory,
            IConnectionManager connectionManager,
            Func<TradingAccountsViewModel> tradingAccounts,
            Func<InviteAppViewModel> inviteApp,
            Func<ITestToolsViewModel> testTools)
        {
            BalanceLineViewModel = balanceLineViewModel;
            NavigationHeaderViewModel = navigationHeaderViewModel;
            _navigationService = navigationService;
            // The factories are called inside the lambdas, so each target view model is obtained
            // at tap time, not when the menu is built.
            var items = new List<object>
            {
                new MenuItemViewModel(MobileStrings.MainMenu_Accounts, MenuIconType.Accounts, () => Open(tradingAccounts())),
                new MenuItemViewModel(MobileStrings.MainMenu_ReferAFriend, MenuIconType.ReferAFriend, () => Open(inviteApp())),
                new MenuSeparatorViewModel(),
                new SettingsMenuItemViewModel(MobileStrings.MainMenu_Settings, currentCultureService, culturesRepository, () => Open(settingsViewModelFactory.Create()))
            };
            // Test tools get a null icon type and appear only in builds that enable them.
            if (buildConfiguration.ShowTestTools)
                items.Add(new MenuItemViewModel(MobileStrings.MainMenu_TestTools, null, () => Open(testTools())));
            // The icon type that MenuIconTypeToResourceIdConverter maps to the ic_sign_out drawable.
            if (!buildConfiguration.DisableSignOutButton)
                items.Add(new MenuItemViewModel(MobileStrings.MainMenu_SignOut, MenuIconType.CopyTroubleshooting, () =>
                {
                    // Closes the menu before the logout call; unlike Open, it navigates nowhere
                    // itself.
                    IsOpened = false;
                    connectionManager.LogOutFromCId(DisconnectReason.Manually);
                }, true));
            // The list is not changed after this, so the set and order of items stay as built:
            // accounts, refer a friend, separator, settings, then optional test tools and
            // sign-out.
            MenuItems = items;
        }

        /// <summary>
        /// A non-generic sequence, because it mixes item, separator and settings view models.
        /// </summary>
        public IEnumerable MenuItems { get; }

        public INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        public IBalanceLineViewModel BalanceLineViewModel { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Written from outside as well as by the menu's own actions; assigning the current value
        /// raises nothing.
        /// </summary>
        public bool IsOpened
        {
            get => _isOpened;
            set
            {
                if (_isOpened == value)
                    return;
                _isOpened = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsOpened)));
            }
        }

        /// <summary>
        /// Closes the menu first, so the drawer is already closing when the navigation service
        /// receives the new view model.
        /// </summary>
        private void Open(object viewModel)
        {
            IsOpened = false;
            _navigationService.Navigate(viewModel);
        }
    }
}
