/*
 * Adds Android-specific services to the shared idle-state startup step, creating them once the
 * main application is idle. Initialize runs the base step first, then resolves each service from
 * the container. Apart from the UI-thread sampling monitor, the resolved instances are not kept.
 * Some services are created only under conditions: the review prompt when the build flag is set,
 * the tutorial daemons when tutorials are on, and the keep-alive service for silent start below
 * Android O. Leak detection, GC reporting, sampling and thread-policy setup are created only when
 * test tools are enabled.
 */
using Android.OS;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;
using Common.Domain.Application.Configuration;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.TestInstrumentation.GarbageCollection;
using Mobile.Infrastructure.Tutorial.Daemons.Analytic;
using Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial;
using Mobile.ViewModels.Chart.Settings;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public sealed class DroidMainApplicationIdleStateInitializer : MainApplicationIdleStateInitializer
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Kept in a field so that this initializer holds a reference to the monitor; the other
        /// resolved services are not stored here.
        /// </summary>
        private IUIThreadSamplingMonitor _uiThreadSamplingMonitor;
       
        public DroidMainApplicationIdleStateInitializer(
            IMainThreadDispatcher mainThreadDispatcher,
            IBuildConfiguration buildConfiguration,
            IComponentContext componentContext,
            IUIThreadDispatcher uiThreadDispatcher) : base(buildConfiguration, mainThreadDispatcher, componentContext)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        protected override void Initialize()
        {
            base.Initialize();

            Resolve<StartupTypeReporter>();
            Resolve<WarmUpServiceManager>();
            Resolve<IDroidMemoryCleanupUIThreadService>();
            Resolve<IHideKeyboardOnNavigationMonitor>();
            Resolve<IChartSettingsPersistenceService>();
            Resolve<Common.Domain.PopupNotifications.TradingEventsPopupNotifier>();
            // Listens to the culture from its construction on: a language the user chooses reaches the shown views.
            Resolve<Mobile.Infrastructure.Localization.ILanguageSwitchHandler>();
            if (BuildConfiguration.ShowPromptReview)
                Resolve<Mobile.ViewModels.Dialogs.PromptReview.PromptReviewService>();

            InitializeTutorialIfNeed();

            // Both conditions are needed. On Android O or later, or when silent start is off, no
            // keep-alive service is created.
            if (Resolve<IDroidBuildConfiguration>().IsSilentStartEnabled && Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                Resolve<KeepAliveService>();
            }

            if (TestTools.AreEnabled)
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    Resolve<AndroidLeakDetector>();
                }

                Resolve<GCReportService>();

                _uiThreadSamplingMonitor = Resolve<IUIThreadSamplingMonitor>();

                // The thread-policy initializer is resolved later, through a call queued on the
                // UI-thread dispatcher at normal priority, and not inline. The returned task is
                // not awaited.
                _uiThreadDispatcher.ExecuteAsync(() => { Resolve<UIThreadPolicyInitializer>(); }, DispatcherPriority.Normal, CancellationToken.None);
            }
        }

        private void InitializeTutorialIfNeed()
        {
            // Reads the static build configuration instance, not the injected one. When tutorials
            // are off, neither tutorial daemon is created.
            if (!DroidBuildConfiguration.Instance.ShowTutorial)
            {
                return;
            }

            Resolve<ITutorialAnalyticDaemon>();
            Resolve<IMoveToViewForTutorialDaemon>();
        }
    }
}
