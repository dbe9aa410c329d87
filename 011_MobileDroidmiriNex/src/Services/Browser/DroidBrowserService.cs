/*
 * Opens URLs through Xamarin.Essentials, either in an external browser or in the system preferred
 * one, and logs each attempt. If the feature is not supported, the exception is logged and a
 * completed task is returned. If the system preferred launch finds no activity to handle the URL,
 * the same URL is tried again in external mode.
 */
using System.Threading.Tasks;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Services.Browser
{
    public class DroidBrowserService : BrowserServiceBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidBrowserService));

        public DroidBrowserService(
            INavigationService navigationService,
            IBrowserViewModelFactory browserViewModelFactory) : base(navigationService, browserViewModelFactory)
        {
        }

        public override Task OpenExternalBrowser(string url)
        {
            _logger.Info("Start open url in external browser: " + url);
            // Only exceptions thrown while OpenAsync is being called are caught here; if the
            // returned task faults later, that reaches the caller.
            try
            {
                return Xamarin.Essentials.Browser.OpenAsync(url, Xamarin.Essentials.BrowserLaunchMode.External);
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException ex)
            {
                _logger.Warn(ex, "Failed to open external browser");
            }

            // Reached only after the catch, so callers still get a completed task to await.
            return Task.CompletedTask;
        }

        public override Task OpenSystemPreferredBrowser(string url)
        {
            _logger.Info("Start open url in system preferred browser: " + url);
            try
            {
                return Xamarin.Essentials.Browser.OpenAsync(url, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException ex)
            {
                _logger.Warn(ex, "Failed to open system preferred browser");
            }
            catch (ActivityNotFoundException ex)
            {
                _logger.Warn(ex, "Possibly Chrome browser is not installed or disabled on device. Trying to open in external browser.");

                // The retry goes through OpenExternalBrowser, which handles its own
                // FeatureNotSupportedException.
                OpenExternalBrowser(url);
            }

            return Task.CompletedTask;
        }
    }
}
