/*
 * Sets up the Branch SDK for an activity when the build's attribution system is Branch. It sets
 * the debug flag from the test-tools setting, creates the auto instance from the application
 * context and checks the key. It then initializes Branch with the activity and a session listener,
 * and sets five retries.
 */
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure.Branch;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Configuration;
using Application = Android.App.Application;
using BranchXamarinSDK;
using AttributionSystem = Common.Domain.Application.Configuration.AttributionSystem;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.BranchIO
{
    public static class DroidBranchService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidBranchService");

        public static void InitializeIfNeeded(Activity activity)
        {
            if (((IBuildConfiguration)DroidBuildConfiguration.Instance).AttributionSystem != AttributionSystem.Branch) return;

            BranchXamarinSDK.Branch.Debug = ((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools;
            BranchAndroid.GetAutoInstance(ApplicationContext.Instance);

            var branchKey = ((IBuildConfiguration)DroidBuildConfiguration.Instance).BranchApiKey;
            // Key problems are only logged, and initialization still goes ahead with the key as it
            // is.
            if (string.IsNullOrWhiteSpace(branchKey))
            {
                _logger.Error("CTXM-9506 Branch key is empty.");
            }

            // A build without test tools is expected to use a live key.
            if (!((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools && branchKey.StartsWith("key_test_"))
            {
                _logger.Error("CTXM-9506 Branch key is key_test_*, but should be key_live_*.");
            }

            BranchAndroid.Init(activity, branchKey, new UIThreadBranchSessionListener());
            BranchXamarinSDK.Branch.GetInstance().SetMaxRetries(5);
        }
    }
}
