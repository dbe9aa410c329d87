/*
 * Declares what the main Android activity binds to, one read-only view model per part of the
 * screen. Only getters are declared, so a binding can read each part but cannot replace it.
 * DroidMainPageViewModel fills them all from its constructor.
 */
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
    /// The main activity's view model: one view model for each part of the main screen around the
    /// page content.
    /// </summary>
    public interface IDroidMainPageViewModel
    {
        /// <summary>
        /// Two progress view models are kept apart: this full-screen one, and
        /// NavigationProgressViewModel, which follows fragment transactions.
        /// </summary>
        IFullScreenProgressViewModel FullScreenProgressViewModel { get; }

        INotificationPanelViewModel NotificationPanelViewModel { get; }

        IBalanceLineViewModel BalanceLineViewModel { get; }

        IActionBarViewModel ActionBarViewModel { get; }

        IDroidMenuViewModel MenuViewModel { get; }

        ITutorialViewModel TutorialViewModel { get; }

        IActionButtonViewModel ActionButtonViewModel { get; }

        IBottomMenuViewModel BottomMenuViewModel { get; }

        INavigationProgressViewModel NavigationProgressViewModel { get; }

        IDrawerViewModel DrawerViewModel { get; }

        IScreenOrientationViewModel ScreenOrientationViewModel { get; }
    }
}
