/*
 * Lets web page script ask the app to open the manage profile screen, with no arguments. Script
 * calls arrive off the main thread, so the navigation service is resolved and invoked on the main
 * thread dispatcher at high priority. Failures are logged instead of reaching the WebView.
 */
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Java.Interop;
using Mobile.ViewModels.Apps.Invite.WebViewInteractionServices;
using System;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
	public class NavigateToManageProfileJavaScriptBridge : Java.Lang.Object
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigateToManageProfileJavaScriptBridge));

		[Android.Webkit.JavascriptInterface]
		[Export(Name = "postMessage")]
		[JetBrains.Annotations.UsedImplicitly]
		public void HandleWebViewCall()
		{
			Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(
				() =>
				{
					try
					{
						Resolver.Instance.Resolve<INavigateToManageProfileService>().Navigate();
					}
					catch (Exception ex)
					{
						_logger.Info("Failed navigate to Manage Profile from WebView");
						_logger.Error(ex);
					}
				}
				, DispatcherPriority.High
				);
		}
	}
}
