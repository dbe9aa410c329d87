/*
 * Turns a no-argument call from web page script into the ShouldRefreshUrl event. The event is
 * raised on the thread the WebView uses for script calls, not on the main thread.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Java.Interop;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
	public class RefreshUrlJavaScriptBridge : Java.Lang.Object
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SaveStringAsCsvFileJavaScriptBridge));

		public event Action ShouldRefreshUrl;
		
		[Android.Webkit.JavascriptInterface]
		[Export(Name = "postMessage")]
		[JetBrains.Annotations.UsedImplicitly]
		public void HandleWebViewCall()
		{
			ShouldRefreshUrl?.Invoke();
		}
	}
}
