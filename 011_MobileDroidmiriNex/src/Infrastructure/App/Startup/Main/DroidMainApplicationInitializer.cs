/*
 * Android-specific startup steps layered on the shared main initializer. Before the resolver is
 * ready, it loads persisted state, picks and applies the UI culture, and creates the
 * culture-saving monitor. Before the first navigation, it starts push handling and, when any
 * analytics is enabled, creates the in-app event handlers. It then starts the application once.
 */
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Localization;
using Common.Domain.Persistence;
using Core.Container;
using Common.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Pushes;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class DroidMainApplicationInitializer : MainApplicationInitializer
    {
        public DroidMainApplicationInitializer(IBuildConfiguration buildConfiguration, IComponentContext mainContainer) : base(buildConfiguration, mainContainer)
        { }

        protected override void InvokeStartupHandler()
        {
            Logger.Info("Trigger first navigate");
            var appHandler = Resolve<IApplicationStartupHandler>();
            // Guards against starting the handler twice.
            if (!appHandler.IsStarted)
            {
                appHandler.Start();
            }
        }

        protected override void InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized()
        {
            // The base steps run before the Android ones.
            base.InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized();
            // The saved state is read before the first service takes a root memento.
            Resolve<IPersistenceService>().LoadAsync();
            ApplyAppCulture();
            // Resolved only so the container creates it; the instance itself is not kept here.
            Resolve<ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
        }

        /// <summary>
        /// The app's language: the one saved at the last run, else the device's when the app offers it, else the
        /// default one.
        /// </summary>
        private void ApplyAppCulture()
        {
            var languages = Resolve<ILanguageRepository>();
            // The second lookup runs only if the first fails. For example, with nothing cached and
            // a device set to German, the cached lookup fails, "de" matches by code and that
            // language's culture name is used. With no match either, the default culture applies.
            var cultureName = languages.TryGetLanguageByCultureName(Resolve<IDroidCachedCultureUIThreadService>().LanguageCode, out var language)
                || languages.TryGetLanguageByCode(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out language)
                ? language.CultureName : Resolve<ICulturesRepository>().DefaultCulture;
            var currentCultureService = Resolve<ICurrentCultureService>();
            currentCultureService.ChangeCurrentCultureNameWithoutApplying(cultureName);
            currentCultureService.ApplyCurrentCulture();
        }

        protected override void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
        {
            base.InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation();
            Resolve<IPushSystemBootstrapper>().Start();
            if (BuildConfiguration.SendFirebaseAnalytics
                || BuildConfiguration.SendFacebookAnalytics
                || BuildConfiguration.IsAmplitudeAnalyticsEnabled)
            {
                // Resolving the collection creates every handler, and the result is discarded.
                Resolve<IEnumerable<ICustomInAppEventHandler>>();
            }
        }
    }
}
