/*
 * Registers Android view models and their helpers with the container. App-wide objects such as the
 * main page, drawer, menu, settings factory and back-press handler are single instances. Screen
 * and dialog view models get a new instance per dependency. Each is registered under its own class
 * or under the interfaces listed after it.
 */
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Menu;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.Droid.ViewModels.Settings;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;

namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// Main container registrations of the Android view models (no [Export] in platform projects).
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<DroidMainPageViewModel, IDroidMainPageViewModel>();
            builder.RegisterSingleInstance<NavigationProgressViewModel, INavigationProgressViewModel>();
            builder.RegisterSingleInstance<DrawerViewModel, IDrawerViewModel>();
            builder.RegisterSingleInstance<ScreenOrientationViewModel, IScreenOrientationViewModel>();
            // The menu view model also serves IMainMenuVisibilityService, so visibility requests
            // reach this same registration.
            builder.RegisterSingleInstance<DroidMenuViewModel, IDroidMenuViewModel, IMainMenuVisibilityService>();
            builder.RegisterSingleInstance<SettingsViewModelFactory, ISettingsViewModelFactory>();
            // Registered under its own class, per dependency, so each alerts settings tab gets a
            // fresh view model resolved by its concrete type.
            builder.RegisterInstancePerDependencyAsSelf<Settings.Alerts.DroidAlertsSettingsTabViewModel>();
            builder.RegisterSingleInstance<BackStackSynchronizationServiceFactory, IBackStackSynchronizationServiceFactory>();
            builder.RegisterSingleInstance<BackPressedUIThreadHandler, IBackPressedUIThreadHandler>();
            builder.RegisterSingleInstance<DroidColorSelectionService, DroidColorSelectionService, IColorSelectionService>(); // the colour picker pages take the service itself
            // The reproduce-issues and all-flags test tool view models are resolved by class, and
            // each resolution is a new instance.
            builder.RegisterInstancePerDependencyAsSelf<ReproduceIssuesViewModel>();
            builder.RegisterInstancePerDependencyAsSelf<AllFlagsViewModel>();
            builder.RegisterSingleInstance<UIThreadSamplingMonitor, IUIThreadSamplingMonitor>();
            // Each resolution creates a new picker. The fully qualified interface separates the
            // shared picker contract from the Android one imported above.
            builder.RegisterInstancePerDependency<DroidChatAttachmentSourcePickerViewModel, IDroidChatAttachmentSourcePickerViewModel, Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentSourcePickerViewModel>();
            // Either interface gives a new dialog view model, so each duplicate dialog starts with
            // its own state.
            builder.RegisterInstancePerDependency<DuplicatePopularMarketWatchlistDialogFragmentViewModel, IDuplicatePopularMarketWatchlistDialogFragmentViewModel, Mobile.ViewModels.Apps.TradeApp.Watchlist.IDuplicatePopularMarketWatchlistViewModel>();
            builder.RegisterInstancePerDependency<EulaViewModel, IEulaViewModel>();
            // The Chart prefix is needed because that namespace is not imported. The dialog also
            // serves the shared full-screen chart tutorial interface.
            builder.RegisterInstancePerDependency<Chart.ChartTutorialDialogFragmentViewModel, Chart.IChartTutorialDialogFragmentViewModel, Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialDialogViewModel>();
            // One shared confirmation handler, while the EulaViewModel above is created anew for
            // each dependency.
            builder.RegisterSingleInstanceAsSelf<EulaConfirmationHandler>();
        }
    }
}
