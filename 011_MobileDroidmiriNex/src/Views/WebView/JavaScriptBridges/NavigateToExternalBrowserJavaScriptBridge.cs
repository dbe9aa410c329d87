/*
 * Opens a URL posted from web page script in another app through an Android intent. Dial links get
 * a dial action and everything else gets a view action. Facebook web links are rewritten to the
 * Facebook app's scheme when that app is installed and enabled. The flags make the target open in
 * a new task, or beside this app on tablets.
 */
using Android.Content;
using Java.Interop;
using Mobile.Droid.miriNex.Infrastructure;
using Xamarin.Essentials;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
	public class NavigateToExternalBrowserJavaScriptBridge : Java.Lang.Object
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigateToExternalBrowserJavaScriptBridge));

		[Android.Webkit.JavascriptInterface]
		[Export(Name = "postMessage")]
		[JetBrains.Annotations.UsedImplicitly]
		public void HandleWebViewCall(string url)
		{
			_logger.Info("HandleWebViewCall: " + url);

			// Null, empty or whitespace input is ignored without starting anything.
			if (string.IsNullOrWhiteSpace(url))
				return;

			// The action is chosen from the URL as received, before any Facebook rewrite.
			var action = url.StartsWith("tel:")
				? Intent.ActionDial
				: Intent.ActionView;

			if (url.StartsWith("https://m.facebook.com/"))
				url = ProcessFacebookLinkForOpeningInTheApp(url);

			var intent = new Intent(action, Android.Net.Uri.Parse(url));
			AdjustIntentFlags(intent);
			try
			{
				// Starting an activity from the application context rather than from an activity
				// needs the NewTask flag set above. A failure to start is logged, not thrown.
				ApplicationContext.Instance.StartActivity(intent);
			}
			catch (Java.Lang.Exception)
			{
				_logger.DevError("Failed to start activity for url");
			}
		}

		/// <summary>
		/// Adjust the flags to open links in a new task
		/// and add FLAG_ACTIVITY_LAUNCH_ADJACENT on tablets since it will help to
		/// open a browser on the side of cTrader instead of a fullscreen.
		/// </summary>
		private static void AdjustIntentFlags(Intent intent)
		{
			var flags = ActivityFlags.NewTask | ActivityFlags.ClearTop;

			flags = AddTabletMultipleWindowsFlagIfPossible(flags);

			intent.SetFlags(flags);
		}

		private static ActivityFlags AddTabletMultipleWindowsFlagIfPossible(ActivityFlags flags)
		{
			if ((int)Android.OS.Build.VERSION.SdkInt >= 24 && DeviceInfo.Idiom == DeviceIdiom.Tablet)
				flags |= ActivityFlags.LaunchAdjacent;

			return flags;
		}

		private static string ProcessFacebookLinkForOpeningInTheApp(string url)
		{
			try
			{
				// GetApplicationInfo throws NameNotFoundException when the package is absent, and
				// the catch turns that into the unchanged URL. An installed but disabled app also
				// keeps the URL unchanged.
				var isFacebookAppInstalled = ApplicationContext.Instance.PackageManager?.GetApplicationInfo("com.facebook.katana", 0);

				if (isFacebookAppInstalled?.Enabled == true)
				{
					return "fb://facewebmodal/f?href=" + url;
				}

				return url;
			}
			catch (Android.Content.PM.PackageManager.NameNotFoundException)
			{
				return url;
			}
		}
	}
}
