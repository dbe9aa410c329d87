/*
 * Opens the store page named by the build configuration's market URL, as a view intent started
 * from the application context. Each step gives up silently: a null URL, a URI that fails to
 * parse, or no activity able to handle the intent leaves the call with no effect. Requests for the
 * rating page go to the same store page.
 */
using Android.Content;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using static Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidPlatformStoreService : IPlatformStoreService
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public DroidPlatformStoreService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public void TryGoToStore()
        {
            var marketUrl = _buildConfiguration.MarketUrl;

            if (marketUrl == null)
            {
                return;
            }

            var uri = Android.Net.Uri.Parse(marketUrl);

            if (uri == null)
            {
                return;
            }

            var marketIntent = new Intent(Intent.ActionView, uri);
            // NewTask is required because the intent is started from the application context and
            // not from an activity.
            marketIntent.SetFlags(ActivityFlags.NewTask);

            if (CanStartActivity(marketIntent))
            {
                StartActivity(marketIntent);
            }
        }

        public void TryGoToApplicationRatingPage()
        {
            TryGoToStore();
        }

        /// <summary>
        /// Asks the package manager for activities that match the intent. Zero matches means no app
        /// can open it, so the method returns false and the intent is never started.
        /// </summary>
        private static bool CanStartActivity(Intent intent)
        {
            var packageManager = Android.App.Application.Context.PackageManager;

            if (packageManager == null)
            {
                return false;
            }

            var resolveInfoList = packageManager.QueryIntentActivities(intent, 0);
            return resolveInfoList.Count > 0;
        }

        private static void StartActivity(Intent intent)
        {
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
