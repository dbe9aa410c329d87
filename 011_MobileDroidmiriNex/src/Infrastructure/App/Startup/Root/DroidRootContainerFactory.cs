/*
 * Fills the root container on Android. After the base registrations it adds the root modules of
 * three assemblies and the application object. That one application instance is registered under
 * four interfaces, so each of them resolves to the same object. The analytics service is
 * registered as a single shared instance behind its interface.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.miriNex.Infrastructure.Analytic.Amplitude;
using Common.Domain.Services;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.ViewModels;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Services.DeviceOrientation;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootContainerFactory : RootContainerFactory
    {
        private readonly DroidApplication _droidApplication;

        public DroidRootContainerFactory(DroidApplication droidApplication)
        {
            _droidApplication = droidApplication;
        }

        protected override void FillRegistrations(ContainerBuilder builder)
        {
            base.FillRegistrations(builder);

            // The unqualified module type belongs to this assembly. The next two are fully
            // qualified to select same-named modules from other assemblies.
            builder.RegisterModule(new AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.Droid.ViewModels.AssemblyModuleForRootContainer());

            builder.RegisterInstance(_droidApplication)
                .As<IDeviceOrientationProvider>()
                .As<IDroidMemoryUIThreadEventsSource>()
                .As<IDroidApplication>()
                .As<IDroidSharedPreferencesProvider>();
                
            builder.RegisterSingleInstance<AmplitudeAnalyticsService, IAmplitudeAnalyticsService>();
        }
    }
}
