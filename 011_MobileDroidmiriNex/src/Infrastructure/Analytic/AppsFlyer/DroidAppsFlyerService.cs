/*
 * Starts the AppsFlyer SDK only when the build's attribution system is AppsFlyer. Debug logging is
 * switched on first for test-tool builds, then the SDK starts with the configured key and the
 * injected conversion listener is registered. The attribution check reads
 * DroidBuildConfiguration.Instance, while the key and the test-tool flag come from the injected
 * configuration.
 */
using Android.App;
using Com.Appsflyer;
using Common.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using AttributionSystem = Common.Domain.Application.Configuration.AttributionSystem;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
    public class DroidAppsFlyerService : IAppsFlyerService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IAppsFlyerConversionListener _appsFlyerConversionListener;

        public DroidAppsFlyerService(IBuildConfiguration buildConfiguration, IAppsFlyerConversionListener appsFlyerConversionListener)
        {
            _buildConfiguration = buildConfiguration;
            _appsFlyerConversionListener = appsFlyerConversionListener;
        }

        public void InitializeIfNeeded()
        {
            if (((IBuildConfiguration)DroidBuildConfiguration.Instance).AttributionSystem != AttributionSystem.AppsFlyer) return;
            var context = Application.Context.ApplicationContext;
            EnableTrackerDebugModeIfNeeded();
            // The cast requires the application context to be the Application object itself.
            AppsFlyerLib.Instance.Start((Application)context, _buildConfiguration.AppsFlyerKey);
            AppsFlyerLib.Instance.RegisterConversionListener(context, _appsFlyerConversionListener);
        }

        private void EnableTrackerDebugModeIfNeeded()
        {
            if (_buildConfiguration.ShowTestTools)
            {
                AppsFlyerLib.Instance.SetDebugLog(true);
            }
        }
    }
}
