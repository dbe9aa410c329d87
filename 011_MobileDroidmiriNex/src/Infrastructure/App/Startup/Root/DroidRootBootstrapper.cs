/*
 * Boots the root container on Android. The constructor runs the exported-attribute assertions.
 * Root service setup resolves the UI-thread executor before the shared base services, then creates
 * the Android application-state trackers and services. A/B-testing setup and bundle cleanup run
 * through MeasuredInvoke at information level. On the first UI-thread action, the Android system
 * trace implementation is installed after the base handling.
 */
using Core.Binding;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Performance;
using Mobile.Droid.miriNex.Infrastructure.Container;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Services.Trace;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Infrastructure.AbTesting;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootBootstrapper : RootBootstrapper
    {
        public DroidRootBootstrapper(IContainer rootContainer, BindingInitializer bindingInitializer)
            : base(rootContainer, bindingInitializer)
        {
            DroidExportAttributesAssertionService.AssertIfNeeded();
        }

        protected override void InitializeRootServices()
        {
            // Resolved before base.InitializeRootServices, so the UI-thread executor exists before
            // any shared root service is created.
            Resolve<IUIThreadExecutor>();

            base.InitializeRootServices();

            MeasuredInvoke(InitializeAbTestingToolIfNeed, performanceLevel: PerformanceEventLevel.Information);
            Resolve<IAliveApplicationState>();
            Resolve<ILastActivityWasMediaPickerWhenAppWasKilledDetector>();
            Resolve<IMainActivityUIThreadApplicationState>();
            Resolve<Mobile.Droid.Infrastructure.Application.IForegroundUIThreadApplicationState>();
            Resolve<IDroidCachedCultureUIThreadService>();
            MeasuredInvoke(InitializeBundleService, performanceLevel: PerformanceEventLevel.Information);
        }

        private void InitializeAbTestingToolIfNeed()
        {
            if (!DroidBuildConfiguration.Instance.IsAbTestingEnabled)
            {
                return;
            }

            // The remote config fetch is started without awaiting its task, so startup does not
            // wait for it.
            Resolve<IFirebaseRemoteConfigService>().FetchConfigAsync();
        }

        /// <summary>
        /// Because this method is async void, MeasuredInvoke returns once the first await yields.
        /// The rest of the bundle initialization finishes later and is not timed.
        /// </summary>
        private async void InitializeBundleService()
        {
            await Resolve<IClearBundleIfNeededService>().Initialize(Core.Framework.Extension.Cancellation.PublicCancellationToken.None);
        }

        protected override void OnUIThreadFirstAction()
        {
            base.OnUIThreadFirstAction();

            SystemTrace.Initialize(new DroidSystemTrace());
        }
    }
}
