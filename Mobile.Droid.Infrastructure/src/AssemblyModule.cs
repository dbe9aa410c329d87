/*
 * Registers the Android infrastructure services with the container, each as a single instance.
 * WarmUpServiceManager is registered under its own class, and every other service under one or
 * more interfaces.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.Sharing;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.Infrastructure.Warmup;
using Common.Domain.CId.ThirdPartyAuthentication;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.Infrastructure
{
    /// <summary>
    /// Main container registrations of the Android infrastructure (platform projects register in
    /// modules, never with [Export]).
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // Registered as itself, so consumers resolve it by its concrete class and not by an
            // interface.
            builder.RegisterSingleInstanceAsSelf<WarmUpServiceManager>();
            // DroidTextSharingService is registered under four interfaces, so text sharing,
            // clipboard copying and copy-share requests all resolve to this one registration.
            builder.RegisterSingleInstance<DroidTextSharingService, IShareTextService, ICopyTextToClipboardService, ICopyShareService>();
            builder.RegisterSingleInstance<HideKeyboardOnNavigationMonitor, IHideKeyboardOnNavigationMonitor>();
            builder.RegisterSingleInstance<DroidMemoryCleanupUIThreadService, IDroidMemoryCleanupUIThreadService>();
            builder.RegisterSingleInstance<GoogleTokenProvider, IGoogleTokenProvider>();
            builder.RegisterSingleInstance<TemporarySharedFilesService, ITemporarySharedFilesService>();
        }
    }
}
