/*
 * Registers the Android app's service implementations with the dependency container, pairing each
 * concrete class with the interface or class that consumers ask for. RegisterServices runs three
 * helpers on the same builder. The first hands over objects that already exist, the second adds
 * registrations that share one object, and the third adds registrations that build a new object
 * for each resolution. Some registrations use delegate factories that run only when the type is
 * resolved. The memento registrations depend on the persistence singleton, so those two parts of
 * the module must change together.
 */
using Com.Appsflyer;
using Core.Container;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Modules;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Themes;
using Common.Domain.Broker;
using Common.Domain.Chat.Attachments;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Initialization;
using Common.Domain.Services;
using Common.Domain.Services.Email;
using Common.Domain.Services.Files;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Infrastructure.Analytic;
using Mobile.Droid.miriNex.Infrastructure.Analytic.Amplitude;
using Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer;
using Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.App.Startup;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.Chart;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Infrastructure.FacebookServices.AppEvents;
using Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Infrastructure.Network;
using Mobile.Droid.miriNex.Infrastructure.Notifications;
using Mobile.Droid.miriNex.Infrastructure.Ping;
using Mobile.Droid.miriNex.Infrastructure.Pushes;
using Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.Browser;
using Mobile.Droid.miriNex.Services.Email;
using Mobile.Droid.miriNex.Services.FileProvider;
using Mobile.Droid.miriNex.Services.Network;
using Mobile.Droid.miriNex.Services.Sharing;
using Mobile.Droid.miriNex.Services.Vibration;
using Mobile.Droid.miriNex.ValueSources;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Utilities;
using Mobile.Droid.Infrastructure.Chat.Attachments;
using Mobile.Droid.CoreExtensions;
using Mobile.Droid.Infrastructure.GestureRecognizers;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.Analytic;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Broker;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.Infrastructure.Configuration;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Pushes.Token;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Services.Photo;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Vibration;
using Mobile.ViewModels.TestTools.GC;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.ShapeRenderers;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// Container module for the Android app; it only adds registrations to the builder it is given
    /// and resolves nothing while it runs.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        /// <summary>
        /// Runs the three registration helpers in sequence on the same builder. Each helper only
        /// adds entries, so any dependency between registrations is settled later, when the
        /// container is built and types are resolved.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            // Adds the objects that already exist, before any container-built registration.
            RegisterExistingInstances(builder);
            // Adds the shared registrations, including the persistence service that the memento
            // registrations later resolve.
            RegisterSingleInstance(builder);
            // Adds the registrations that produce a fresh object for each resolution, including
            // one per root memento type.
            RegisterInstancePerDependency(builder);
        }

        /// <summary>
        /// Hands the container objects that already exist rather than types to construct, so every
        /// consumer of these interfaces receives exactly the object exposed by the class's static
        /// Instance property.
        /// </summary>
        private static void RegisterExistingInstances(IContainerBuilder builder)
        {
            // The activity-results handler is taken from its static Instance, so code that reaches
            // it outside the container sees the same object as injected consumers.
            builder.RegisterInstance(ActivityResultsService.Instance).As<IActivityResultsService>();
            // Chart dimensions are likewise shared between static access and injection through the
            // one DroidChartDimensions.Instance object.
            builder.RegisterInstance(DroidChartDimensions.Instance).As<IChartDimensions>();
        }

        /// <summary>
        /// Registers shared services as implementation-then-service pairs. The persistence service
        /// is the exception: a delegate factory builds it on resolution, combining the resolved app
        /// data directory with the file name, so "/app/files" becomes "/app/files/mementos.json".
        /// The same factory also resolves the map modules and the memento factory at that point.
        /// </summary>
        private static void RegisterSingleInstance(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<AmplitudeAnalyticsService, IAmplitudeAnalyticsService>();
            builder.RegisterSingleInstance<DroidPrecompiledBrokerConfigurationSetProvider, IPrecompiledBrokerConfigurationSetProvider>();
            builder.RegisterSingleInstance<DroidMainApplicationInitializer, IMainApplicationInitializer>();
            // The domain's root mementos are kept in the app's files folder (the domain's own export keeps them in memory).
            builder.RegisterSingleInstance(typeof(PersistenceService), new DelegateDependencyFactory(c => PersistenceService.InFile(
                    System.IO.Path.Combine(c.Resolve<IAppDataDirectoryProvider>().AppDataDirectory, "mementos.json"),
                    c.Resolve<System.Collections.Generic.IEnumerable<Core.Mapper.Configuration.MapModule>>(), c.Resolve<IMementoFactory>())))
                .As(typeof(IPersistenceService));
            // Registered under its own class rather than an interface, so consumers must depend on
            // StartupTypeReporter directly to get the shared instance.
            builder.RegisterSingleInstance<StartupTypeReporter, StartupTypeReporter>();
            builder.RegisterSingleInstance<PlatformNotificationService, IPlatformNotificationService>();
            builder.RegisterSingleInstance<ProxyListsBuildConfiguration, IProxyListsBuildConfiguration>();
            builder.RegisterSingleInstance<ToastService, IToastService>();
            builder.RegisterSingleInstance<DroidBrowserService, IBrowserService>();
            builder.RegisterSingleInstance<FirebaseAnalyticsService, IFirebaseAnalyticsService>();
            builder.RegisterSingleInstance<DroidGoogleAnalyticService, IGoogleAnalyticService>();
            builder.RegisterSingleInstance<DroidAppsFlyerService, IAppsFlyerService>();
            builder.RegisterSingleInstance<DroidAppsFlyerIdProvider, IAppsFlyerIdProvider>();
            builder.RegisterSingleInstance<DroidMainApplicationIdleStateInitializer, IMainApplicationIdleStateInitializer>();
            builder.RegisterSingleInstance<DroidAppsFlyerConversionListener, IAppsFlyerConversionListener>();
            // Fully qualified type names pin the exact chart dimension and chart service types
            // that pair with the view-model interfaces.
            builder.RegisterSingleInstance<Mobile.Droid.miriNex.Views.Chart.Dimensions, Mobile.ViewModels.Chart.Context.IDimensions>();
            builder.RegisterSingleInstance<Views.Chart.Services.MinBarWidthProvider, Mobile.ViewModels.Chart.Services.IMinBarWidthProvider>();
            builder.RegisterSingleInstance<Views.Chart.Services.ThemeIndependentColorsProvider, Mobile.ViewModels.Chart.Services.IThemeIndependentColorsProvider>();
            builder.RegisterSingleInstance<DroidLanguageSwitchHandler, ILanguageSwitchHandler>();
            // Pairs the Android culture-saving monitor with its shared-preferences interface by
            // full name on both sides.
            builder.RegisterSingleInstance<Services.Culture.SaveCurrentCultureToDroidSharedPreferencesMonitor, Mobile.Droid.Infrastructure.Services.SharedPreferences.ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
            builder.RegisterSingleInstance<Infrastructure.App.KillApplicationService, IKillApplicationService>();
            builder.RegisterSingleInstance<DroidPlatformStoreService, IPlatformStoreService>();
            builder.RegisterSingleInstance<DroidChannelProvider, IChannelProvider>();
            builder.RegisterSingleInstance<DialogService, IDialogService>();
            builder.RegisterSingleInstance<DialogFragmentService, IDialogFragmentService>();
            builder.RegisterSingleInstance<Infrastructure.ApplicationThreeComponentVersionService, Mobile.ViewModels.Settings.IApplicationThreeComponentVersionService>();
            builder.RegisterSingleInstance<GooglePlayServicesAvailabilityService, IGooglePlayServicesAvailabilityService>();
            builder.RegisterSingleInstance<PushTokenSource, IPushTokenSource>();
            builder.RegisterSingleInstance<DroidVibrationService, IVibrationService>();
            builder.RegisterSingleInstance<NavigationCommandFactory, INavigationCommandFactory>();
            builder.RegisterSingleInstance<DroidCollectGarbageTestToolService, ICollectGarbageTestToolService>();
            builder.RegisterSingleInstance<GoogleTokenReceiverFactory, IGoogleTokenReceiverFactory>();
            builder.RegisterSingleInstance<NotificationsDefaultChannelProvider, INotificationsDefaultChannelProvider>();
            builder.RegisterSingleInstance<DeviceNotificationsSettingsProvider, IDeviceNotificationsSettingsProvider>();
            builder.RegisterSingleInstance<DetectOSLanguageService, IDetectOSLanguageService>();
            builder.RegisterSingleInstance<SingleTapGestureRecognizerFactory, ISingleTapGestureRecognizerFactory>();
            builder.RegisterSingleInstance<LongTapGestureRecognizerFactory, ILongTapGestureRecognizerFactory>();
            builder.RegisterSingleInstance<SinglePointerScrollGestureRecognizerFactory, ISinglePointerScrollGestureRecognizerFactory>();
            // AsSelf adds the concrete class as a second service type on this same registration,
            // so consumers can ask for either the class or the interface.
            builder.RegisterSingleInstance<DroidKeyboardUIThreadEventsSource, IKeyboardUIThreadEventsSource>().AsSelf();
            builder.RegisterSingleInstance<KeyboardBasedHideBalanceLineValueSource, IKeyboardBasedHideBalanceLineValueSource>();
            builder.RegisterSingleInstance<PushTokenLibrary, IPushTokenLibrary>();
            builder.RegisterSingleInstance<FinishActivityService, IFinishActivityService>();
            builder.RegisterSingleInstance<ApplicationVersionProvider, IApplicationVersionProvider>();
            builder.RegisterSingleInstance<DataContextBundleService, IDataContextBundleService>();
            builder.RegisterSingleInstance<TouchGestureRecognizerFactory, ITouchGestureRecognizerFactory>();
            builder.RegisterSingleInstance<ActiveDotRenderer, IActiveDotRenderer>();
            builder.RegisterSingleInstance<FacebookAppEventsLogger, IFacebookAppEventsLogger>();
            builder.RegisterSingleInstance<FacebookTokenProvider, IFacebookTokenProvider>();
            // Unlike its neighbours, this receiver is per-dependency even though it sits in the
            // singleton list. A singleton that takes it in its constructor keeps the one copy it
            // was given for its whole life.
            builder.RegisterInstancePerDependency<UIThreadFacebookTokenReceiver, IUIThreadFacebookTokenReceiver>();
            builder.RegisterSingleInstance<HideKeyboardUIThreadService, IHideKeyboardUIThreadService>();
            builder.RegisterSingleInstance<Choreographer, IChoreographer>();
            builder.RegisterSingleInstance<Mobile.Droid.Infrastructure.Instrumentation.LongOperationLogger, ILongOperationLogger>();
            // The leak detector is registered under its own class, so only code that asks for
            // AndroidLeakDetector by name receives it.
            builder.RegisterSingleInstance<AndroidLeakDetector, AndroidLeakDetector>();
            // Same pattern for the UI-thread policy initializer: its own class is the only service
            // type registered.
            builder.RegisterSingleInstance<UIThreadPolicyInitializer, UIThreadPolicyInitializer>();
            builder.RegisterSingleInstance<Mobile.Droid.ViewModels.Dialogs.ProfileRejectedDialogService, IProfileRejectedDialogService>();
            builder.RegisterSingleInstance<DroidSharedAttachmentUriParser, ISharedAttachmentUriParser>();
            builder.RegisterSingleInstance<FileProviderWrapper, IFileProviderWrapper>();
            builder.RegisterSingleInstance<DroidHttpClientFactory, IHttpClientFactory>();
            builder.RegisterSingleInstance<DroidThemeProvider, IThemeProvider>();
            builder.RegisterSingleInstance<DeviceMetricsProvider, IDeviceMetricsProvider>();
            builder.RegisterSingleInstance<DroidCompressImageService, ICompressImageService>();
            builder.RegisterSingleInstance<MediaPluginWrapper, IPhotoPluginWrapper>();
            builder.RegisterSingleInstance<DroidConnectivityTroubleshootingStateProvider, ITroubleshootingServiceStateProvider>();
            builder.RegisterSingleInstance<DummyOpenedFromFullScreenChartScreensService, IOpenedFromFullScreenChartScreensService>();
            // The image-sharing and deal-sharing services are exposed through Droid-specific
            // interfaces, so only Android-side code can depend on them.
            builder.RegisterSingleInstance<DroidImageSharingService, IDroidImageSharingService>();
            builder.RegisterSingleInstance<DroidPublicSettingsGetRequestExceptionHandler, IPublicSettingsGetRequestExceptionHandler>();
            builder.RegisterSingleInstance<DroidShareDealService, IDroidShareDealService>();
            builder.RegisterSingleInstance<DroidChatAttachmentStorageLocationProvider, IChatAttachmentStorageLocationProvider>();
            builder.RegisterSingleInstance<MediaStoreDownloadsCollectionService, IMediaStoreDownloadsCollectionService>();
            // The attachment storage provider is paired with the storage interface itself, so
            // consumers get the provider class through IChatAttachmentStorage.
            builder.RegisterSingleInstance<ChatAttachmentStorageProvider, IChatAttachmentStorage>();
            builder.RegisterSingleInstance<DroidChatAttachmentFilePicker, Mobile.Droid.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentFilePicker>();
            builder.RegisterSingleInstance<AttachmentPreviewServiceProvider, IAttachmentPreviewService>();
            // One registration lists two service types, so both IConnectivity and
            // IConnectivityBroadcastHandler are served by the single Connectivity registration.
            builder.RegisterSingleInstance<Connectivity, IConnectivity, IConnectivityBroadcastHandler>();
            builder.RegisterSingleInstance<DroidConnectivityValueSource, IConnectivityMainThreadValueSource>();
            builder.RegisterSingleInstance<NetworkCallbackProvider, INetworkCallbackProvider>();
            // The connectivity info logger is exposed as both the info provider and the logger
            // through one registration.
            builder.RegisterSingleInstance<DroidConnectivityInfoLogger, IDroidConnectivityInfoProvider, IDroidConnectivityInfoLogger>();
            builder.RegisterSingleInstance<AndroidPingApiWrapper, IPingApiWrapper>();
            builder.RegisterSingleInstance<ImageFromCommonResourcesProvider, IImageFromCommonResourcesProvider>();
            builder.RegisterSingleInstance<DroidBrokerLogoRepository, IBrokerLogoRepository>();
            builder.RegisterSingleInstance<DroidDrawingPlacementModeDetectionService, IDrawingPlacementModeDetectionService>();
            builder.RegisterSingleInstance<DroidSaveStringAsCsvFileService, ISaveStringAsCsvFile>();
            builder.RegisterSingleInstance<DroidSendEmailService, ISendEmailService>();
        }

        /// <summary>
        /// Each resolution here constructs a new object. For memento types, the delegate asks the
        /// persistence singleton for the memento of that type on every resolution. The loop
        /// variable is scoped per iteration in C#, so each factory captures its own memento type
        /// rather than the last one.
        /// </summary>
        private static void RegisterInstancePerDependency(IContainerBuilder builder)
        {
            // A new scroll controller for each consumer, so scroll state is not shared between
            // chart views.
            builder.RegisterInstancePerDependency<ScrollController, ScrollController>();
            // The domain's root mementos come from the persistence service (one object per type).
            foreach (var mementoType in Common.Domain.Persistence.PersistenceService.RootMementoTypes)
                builder.RegisterInstancePerDependency(mementoType, new Core.Container.Creation.DelegateDependencyFactory(
                    c => ((Common.Domain.Persistence.IPersistenceService) c.Resolve(typeof(Common.Domain.Persistence.IPersistenceService))).GetMementoByType(mementoType))).As(mementoType);
            // Scroll listeners are per-dependency as well, so one is created for each consumer.
            builder.RegisterInstancePerDependency<ScrollListener, ScrollListener>();
            // The tutorial-wait service is registered under its own class, so consumers must ask
            // for WaitForTutorialIfNeededService by that name.
            builder.RegisterInstancePerDependency<WaitForTutorialIfNeededService, WaitForTutorialIfNeededService>();
            builder.RegisterInstancePerDependency<ScrollIfNeededService, ScrollIfNeededService>();
            // This keyboard-related behaviour is registered as its own class and gets a new
            // instance for each consumer.
            builder.RegisterInstancePerDependency<FixNoItemsTextViewOnKeyboardShownBehaviour, FixNoItemsTextViewOnKeyboardShownBehaviour>();
            // The shared-file adapter is created anew for each resolution.
            builder.RegisterInstancePerDependency<DroidSharedFileAdapter, ISharedFileAdapter>();
            // Each consumer of IBalanceLineViewModel gets its own phone view model instance.
            builder.RegisterInstancePerDependency<PhoneBalanceLineViewModel, IBalanceLineViewModel>();
        }
    }
}
