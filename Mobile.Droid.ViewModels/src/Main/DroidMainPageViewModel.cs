/*
 * Holds the view models of the main screen's parts. Each one comes in through the constructor and
 * is exposed unchanged by a get-only property, so the main view binds to exactly the instances it
 * was given. Nothing is created, replaced or released here, so each part lives as long as whatever
 * supplied it keeps it. The properties raise no change notifications, which matches their never
 * changing after construction.
 */
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Menu;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Tutorial;

namespace Mobile.Droid.ViewModels.Main
{
    /// <summary>
    /// Gathers the main screen's part view models from the main container; they live as long as it. It also starts the
    /// licence agreement check of each sign-in (<see cref="EulaConfirmationHandler"/>), whose dialog shows over the main screen.
    /// </summary>
    public class DroidMainPageViewModel : IDroidMainPageViewModel
    {
        /// <summary>
        /// Each argument is stored once and never reassigned. A part shared with other screens is
        /// therefore the same object here. No argument is checked, so a null argument leaves its
        /// property null.
        /// </summary>
        public DroidMainPageViewModel(
            IFullScreenProgressViewModel fullScreenProgressViewModel,
            INotificationPanelViewModel notificationPanelViewModel,
            IBalanceLineViewModel balanceLineViewModel,
            IActionBarViewModel actionBarViewModel,
            IDroidMenuViewModel menuViewModel,
            ITutorialViewModel tutorialViewModel,
            IActionButtonViewModel actionButtonViewModel,
            IBottomMenuViewModel bottomMenuViewModel,
            INavigationProgressViewModel navigationProgressViewModel,
            IDrawerViewModel drawerViewModel,
            IScreenOrientationViewModel screenOrientationViewModel,
            EulaConfirmationHandler eulaConfirmationHandler)
        {
            FullScreenProgressViewModel = fullScreenProgressViewModel;
            NotificationPanelViewModel = notificationPanelViewModel;
            BalanceLineViewModel = balanceLineViewModel;
            ActionBarViewModel = actionBarViewModel;
            MenuViewModel = menuViewModel;
            TutorialViewModel = tutorialViewModel;
            ActionButtonViewModel = actionButtonViewModel;
            BottomMenuViewModel = bottomMenuViewModel;
            NavigationProgressViewModel = navigationProgressViewModel;
            DrawerViewModel = drawerViewModel;
            ScreenOrientationViewModel = screenOrientationViewModel;
        }

        /// <summary>
        /// Binding code reads these once; since they never change, no PropertyChanged is needed for
        /// them.
        /// </summary>
        public IFullScreenProgressViewModel FullScreenProgressViewModel { get; }

        public INotificationPanelViewModel NotificationPanelViewModel { get; }

        public IBalanceLineViewModel BalanceLineViewModel { get; }

        public IActionBarViewModel ActionBarViewModel { get; }

        /// <summary>
        /// Typed as the Android menu interface, so the drawer gets the Android menu's members and
        /// not only the shared ones.
        /// </summary>
        public IDroidMenuViewModel MenuViewModel { get; }

        public ITutorialViewModel TutorialViewModel { get; }

        public IActionButtonViewModel ActionButtonViewModel { get; }

        public IBottomMenuViewModel BottomMenuViewModel { get; }

        public INavigationProgressViewModel NavigationProgressViewModel { get; }

        public IDrawerViewModel DrawerViewModel { get; }

        public IScreenOrientationViewModel ScreenOrientationViewModel { get; }
    }
}
