/*
 * Takes text posted from web page script and hands it to a file service that saves it as CSV and
 * opens it, passing the fixed value invited_traders along with it. The work is queued on the UI
 * thread dispatcher at high priority, and exceptions are logged, so a failed save never reaches
 * the WebView.
 */
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Java.Interop;
using Mobile.Infrastructure.Services;
using System;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
	public class SaveStringAsCsvFileJavaScriptBridge : Java.Lang.Object
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SaveStringAsCsvFileJavaScriptBridge));

		[Android.Webkit.JavascriptInterface]
		[Export(Name = "postMessage")]
		[JetBrains.Annotations.UsedImplicitly]
		public void HandleWebViewCall(string data)
		{
			Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(
				() =>
				{
					try
					{
						Resolver.Instance.Resolve<ISaveStringAsCsvFile>().SaveAndOpen(data, "invited_traders");
					}
					catch (Exception ex)
					{
						_logger.Info("Failed to save a file from WebView");
						_logger.Error(ex);
					}
				}
				, DispatcherPriority.High
				);
		}
	}
}
