/*
 * Registers the Android application's root-level services in a dependency container. The module's
 * single entry method hands the builder to four static helpers in turn: one registers an
 * already-built configuration object, one registers types that share one instance, one registers
 * types created anew for each dependency, and one registers a performance measurer. No helper
 * keeps state of its own. Each registration pairs an implementation with the types consumers ask
 * for, so one object can serve several interfaces.
 */
using Core.Binding;
using Android.App;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.FileManagement;
using Common.Domain.Application.Configuration;
using Common.Domain.Chat.Attachments;
using Common.Domain.Instrumentation.Log;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.CallbacksExtensions;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.AbTesting;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.App.States;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Infrastructure.Threading;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Infrastructure.Pushes;
using Mobile.Droid.miriNex.TestInstrumentation;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.Logs;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.Culture;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Infrastructure;
using Mobile.Infrastructure.AbTesting;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.Infrastructure.Threading;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Localization;
using Mobile.Droid.miriNex.Views;

namespace Mobile.Droid.miriNex
{
	/// <summary>
	/// Root-container module; the builder passed in is the only thing its methods read or change.
	/// </summary>
	public class AssemblyModuleForRootContainer: IAssemblyModule
	{
		/// <summary>
		/// Runs the four helpers in a fixed order, each adding its own registrations to the same
		/// builder.
		/// </summary>
		public void RegisterServices(IContainerBuilder builder)
		{
			RegisterBuildConfiguration(builder);
			RegisterSingleInstance(builder);
			RegisterInstancePerDependency(builder);
			RegisterTestTools(builder);
		}

		/// <summary>
		/// Registers the existing static DroidBuildConfiguration.Instance rather than letting the
		/// container build one. Because the three As calls chain on the one registration, asking
		/// for IDroidBuildConfiguration, IBuildConfiguration or IShowDevelopmentFeatures all yields
		/// that same object.
		/// </summary>
		static void RegisterBuildConfiguration(IContainerBuilder builder)
		{
			builder.RegisterInstance<IDroidBuildConfiguration>(DroidBuildConfiguration.Instance)
			       .As<IDroidBuildConfiguration>()
			       .As<IBuildConfiguration>()
			       .As<IShowDevelopmentFeatures>();
		}

		/// <summary>
		/// Registrations here are per dependency, so each consumer that asks for these interfaces
		/// gets its own new object instead of a shared one.
		/// </summary>
		static void RegisterInstancePerDependency(IContainerBuilder builder)
		{
			builder.RegisterInstancePerDependency<DroidConsoleLogTarget, IConsoleLogEventsTarget>();
			builder.RegisterInstancePerDependency<DroidLogServiceFactory, ILogServiceFactory>();
		}

		/// <summary>
		/// Every type in this method is registered as a single instance, so all consumers resolving
		/// any of its listed service types share one object for the container's lifetime.
		/// </summary>
		static void RegisterSingleInstance(IContainerBuilder builder)
		{
			// MainActivityProvider appears both as implementation and as a service type, so it can
			// be resolved by its concrete class as well as through the main-thread and UI-thread
			// provider interfaces, and all three give the same instance.
			builder.RegisterSingleInstance<MainActivityProvider, MainActivityProvider, IMainThreadMainActivityProvider, IUIThreadMainActivityProvider>();
			builder.RegisterSingleInstance<MainActivityDrawingStateService, IMainActivityDrawingStateService>();
			builder.RegisterSingleInstance<BindingSetFactory, IBindingSetFactory>();
			builder.RegisterSingleInstance<ViewActionScheduler, IViewActionScheduler>();
			builder.RegisterSingleInstance<BindingBehaviorFactory, IBindingBehaviorFactory>();
			builder.RegisterSingleInstance<DroidUserMachineIdProvider, IUserMachineIdProvider>();
			builder.RegisterSingleInstance<RecyclerViewEvents, IRecyclerViewEvents>();
			builder.RegisterSingleInstance<RecyclerViewIdleService, IRecyclerViewIdleService>();
			// The fluent As call exposes the type under IMimeTypeDetectionService here, where most
			// other lines pass the service type as a second generic argument.
			builder.RegisterSingleInstance<MimeTypeDetectionService>().As<IMimeTypeDetectionService>();
			builder.RegisterSingleInstance<DroidFileService, IFileService>();
			builder.RegisterSingleInstance<DroidAppDataDirectoryProvider, IAppDataDirectoryProvider>();
			builder.RegisterSingleInstance<DroidFreeMemoryLogger, IFreeMemoryLogger>();
			builder.RegisterSingleInstance<DroidRootBootstrapper, IRootBootstrapper>();
			// Also exposed as Android's Application.IActivityLifecycleCallbacks, so the single
			// object that takes Android lifecycle callbacks is the same one handed out through the
			// two event-source interfaces.
			builder.RegisterSingleInstance<ActivitiesLifecycleEventsSource, Android.App.Application.IActivityLifecycleCallbacks, IActivitiesLifecycleEventsSource, IActivitiesLifecycleUIThreadEventsSource>();
			builder.RegisterSingleInstance<DroidSharedAttachmentReader, ISharedAttachmentReader>();
			builder.RegisterSingleInstance<DroidDeviceInfoProvider, IDeviceInfoProvider>();
			builder.RegisterSingleInstance<ActivitiesLifecycleBasedApplicationLifecycleEventsSource, IApplicationLifecycleEventsSource, IApplicationLifecycleUIThreadEventsSource>();
			builder.RegisterSingleInstance<CurrentDomainUnhandledExceptionService, ICurrentDomainUnhandledExceptionService>();
			builder.RegisterSingleInstance<DroidExceptionHandler, IMobileExceptionHandler>();
			builder.RegisterSingleInstance<AliveApplicationState, IAliveApplicationState>();
			builder.RegisterSingleInstance<LastActivityWasMediaPickerWhenAppWasKilledDetector, ILastActivityWasMediaPickerWhenAppWasKilledDetector>();
			// Both thread executors are also exposed as IThreadExecutor, so that service type gets
			// two registrations in this method, one from each of these two lines.
			builder.RegisterSingleInstance<DroidUIThreadExecutor, IUIThreadExecutor, IThreadExecutor>();
			builder.RegisterSingleInstance<DroidMainThreadExecutor, IMainThreadExecutor, IThreadExecutor>();
			builder.RegisterSingleInstance<DroidMainBootstrapper, IMainBootstrapper>();
			builder.RegisterSingleInstance<DroidMainBootstrapperInitializationStrategy, IMainBootstrapperInitializationStrategy>();
			builder.RegisterSingleInstance<TopFragmentUIThreadService, ITopFragmentUIThreadService>();
			builder.RegisterSingleInstance<DroidActiveApplicationState, IActiveApplicationState>();
			builder.RegisterSingleInstance<ForegroundApplicationState, IForegroundApplicationState>();
			builder.RegisterSingleInstance<DroidDummyLoggerStrategyFactory, IMobileDummyLoggerStrategyFactory>();
			builder.RegisterSingleInstance<MainActivityUIThreadApplicationState, IMainActivityUIThreadApplicationState>();
			builder.RegisterSingleInstance<ClearBundleIfNeededService, IClearBundleIfNeededService>();
			// AsSelf adds the concrete PushReceiver as a further service type beside
			// IPushReceiver, still one shared instance.
			builder.RegisterSingleInstance<PushReceiver, IPushReceiver>().AsSelf();
			// Registered under its own concrete type, written with its full namespace, so
			// consumers depend on the class directly rather than on an interface.
			builder.RegisterSingleInstance<Mobile.Infrastructure.Pushes.Token.PushTokenRefreshEventSource, Mobile.Infrastructure.Pushes.Token.PushTokenRefreshEventSource>();
			builder.RegisterSingleInstance<PrivateCancellationTokenFactory, IPrivateCancellationTokenFactory>();
			builder.RegisterSingleInstance<FirebaseRemoteConfigService, IFirebaseRemoteConfigService>();
			builder.RegisterSingleInstance<DroidCancelableActionFactory, ICancelableActionFactory>();
			builder.RegisterSingleInstance<DroidCachedCultureUIThreadService, IDroidCachedCultureUIThreadService>();
			builder.RegisterSingleInstance<LtrControlsGravityService, ILtrControlsGravityService>();
			builder.RegisterSingleInstance<PhoneCultureService, IPhoneCultureService>();
			builder.RegisterSingleInstance<DroidPlatformSpecificSettingsStorage, IPlatformSpecificSettingsStorage>();
			builder.RegisterSingleInstance<DroidMainContainerFactory, IMainContainerFactory>();
			builder.RegisterSingleInstance<DroidMemoryStatusService, IMemoryStatusService>();
			builder.RegisterSingleInstance<DefaultTabletPanelsStateService, ITabletPanelsStateService>();
			builder.RegisterSingleInstance<BrokerSpecificStringsProvider, IBrokerSpecificStringsProvider>();
			// Requests for BindingInitializer resolve to the shared DroidBindingInitializer
			// instance.
			builder.RegisterSingleInstance<DroidBindingInitializer, BindingInitializer>();
		}

		/// <summary>
		/// Registers the performance measurer with one shared instance; nothing in this method
		/// checks the build configuration, so the registration is made every time the module runs.
		/// </summary>
		static void RegisterTestTools(IContainerBuilder builder)
		{
			builder.RegisterSingleInstance<PerformanceMeasurerProvider, IPerformanceMeasurer>();
		}
	}
}
