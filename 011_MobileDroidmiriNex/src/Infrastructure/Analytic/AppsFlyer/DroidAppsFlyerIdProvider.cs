/*
 * Returns the AppsFlyer device id from the SDK, read through the application context.
 */
#nullable enable
using Android.App;
using Com.Appsflyer;
using Common.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using AttributionSystem = Common.Domain.Application.Configuration.AttributionSystem;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
    public class DroidAppsFlyerIdProvider : IAppsFlyerIdProvider
    {
        public string? Get()
        {
            // Builds that use another attribution system get null, so callers must handle a
            // missing id.
            if (((IBuildConfiguration)DroidBuildConfiguration.Instance).AttributionSystem != AttributionSystem.AppsFlyer) return null;
            var context = Application.Context.ApplicationContext;
            return AppsFlyerLib.Instance.GetAppsFlyerUID(context);
        }
    }
}
