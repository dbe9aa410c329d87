using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// Root container registrations: navigation state and UI-thread notifications that outlive the main container and activities.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // AsSelf: the navigation service updates the same back stack the UI thread reads.
            builder.RegisterSingleInstance<UIThreadBackStack, IUIThreadBackStack>().AsSelf();
            builder.RegisterSingleInstance<UIThreadNavigationEvents, IUIThreadNavigationEvents>();
            builder.RegisterSingleInstance<UIThreadViewShownEventSource, IUIThreadViewShownEventSource>();
            builder.RegisterSingleInstance<CurrentCultureUIThreadNotificationService, ICurrentCultureUIThreadNotificationService>();
        }
    }
}
