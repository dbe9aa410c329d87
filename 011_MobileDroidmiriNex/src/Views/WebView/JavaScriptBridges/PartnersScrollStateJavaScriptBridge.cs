/*
 * Records the scroll state a web page reports, for later reading through CurrentScrollState.
 */
using Java.Interop;
using System;
using JetBrains.Annotations;
using Mobile.Views.Enums;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
	public class PartnersScrollStateJavaScriptBridge : Java.Lang.Object
	{
		public WebViewScrollState CurrentScrollState { get; private set; }

		[Android.Webkit.JavascriptInterface]
		[Export(Name = "postMessage")]
		[JetBrains.Annotations.UsedImplicitly]
		public void HandleWebViewCall(string scrollState)
		{
			if (string.IsNullOrEmpty(scrollState))
				return;

			// Parsing is case-sensitive, and empty or unparsable text keeps the last accepted
			// state.
			if(Enum.TryParse(scrollState, out WebViewScrollState result))
				CurrentScrollState = result;
		}
	}
}
