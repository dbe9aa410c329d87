/*
 * Receives a strategy id string posted from web page script and opens the matching strategy
 * details page through a resolved navigation service. WebView script calls arrive on a background
 * thread, so the navigation is queued on the main thread dispatcher at high priority. Any
 * exception there is logged with the id instead of being propagated.
 */
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Java.Interop;
using Mobile.ViewModels.Apps.Invite.WebViewInteractionServices;
using System;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
	public class NavigateToCopyStrategyDetailsJavaScriptBridge : Java.Lang.Object
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigateToCopyStrategyDetailsJavaScriptBridge));

		[Android.Webkit.JavascriptInterface]
		[Export(Name = "postMessage")]
		[JetBrains.Annotations.UsedImplicitly]
		public void HandleWebViewCall(string strategyIdAsString)
		{
			Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(
				() =>
				{
					try
                    {
						Resolver.Instance.Resolve<INavigateToCopyStrategyDetailsPageService>().NavigateToStrategy(strategyIdAsString);
					}
                    catch (Exception ex)
                    {
						_logger.Info("Failed navigate to Strategy Details from WebView with id: " + strategyIdAsString);
						_logger.Error(ex);
					}
				}
				, DispatcherPriority.High
				);
		}
	}
}
