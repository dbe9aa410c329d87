// Stand-in for Mono.Android's Android.Webkit: a web view that keeps the URL it was asked to load and its navigation
// history, and tells its client; this host has no network or browser engine, so no page content is fetched or run.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute { }

	public interface IWebResourceRequest : IJavaObject { Android.Net.Uri Url { get; } bool IsForMainFrame { get; } bool IsRedirect { get; } string Method { get; } IDictionary<string, string> RequestHeaders { get; } }

	public class WebChromeClient : Java.Lang.Object
	{
		/// <summary>Asks the app for files for a page's file input; unhandled (false) the page gets none.</summary>
		public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;
		public abstract class FileChooserParams : Java.Lang.Object
		{
			public abstract string[] GetAcceptTypes();
			/// <summary>The files a chooser activity returned: its data URI when it answered OK.</summary>
			public static Android.Net.Uri[] ParseResult(int resultCode, Android.Content.Intent data) => resultCode == (int)Android.App.Result.Ok && data?.Data != null ? new[] { data.Data } : null;
		}
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
		public bool DomStorageEnabled { get; set; }
		public bool AppCacheEnabled { get; private set; }
		public void SetAppCacheEnabled(bool flag) => AppCacheEnabled = flag;
		public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 13) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Mobile";
	}

	[Register("android/webkit/WebView", DoNotGenerateAcw = true)]
	public class WebView : Android.Widget.FrameLayout
	{
		readonly List<string> history = new();
		int index = -1;
		readonly Dictionary<string, Java.Lang.Object> interfaces = new();
		public WebView(Context context) : base(context) { }
		public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public WebSettings Settings { get; } = new WebSettings();
		public string Url => index >= 0 ? history[index] : null;
		public WebViewClient WebViewClient { get; private set; } = new WebViewClient();
		public WebChromeClient WebChromeClient { get; private set; }
		public void SetWebViewClient(WebViewClient client) => WebViewClient = client ?? new WebViewClient();
		public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;
		public void AddJavascriptInterface(Java.Lang.Object @object, string name) => interfaces[name] = @object;
		public void RemoveJavascriptInterface(string name) => interfaces.Remove(name);
		/// <summary>The page's script calls window.name.method(): the [JavascriptInterface] method exported under that name; false when there is none.</summary>
		internal bool CallInterface(string name, string method)
		{
			var target = interfaces.GetValueOrDefault(name);
			var call = target?.GetType().GetMethods().FirstOrDefault(m => m.GetCustomAttributes(typeof(JavascriptInterfaceAttribute), true).Length > 0
				&& ((m.GetCustomAttributes(typeof(Java.Interop.ExportAttribute), true).FirstOrDefault() as Java.Interop.ExportAttribute)?.Name ?? m.Name) == method);
			call?.Invoke(target, null);
			return call != null;
		}
		/// <summary>Goes to the URL unless the client takes it over; the client hears the page start and finish.</summary>
		public virtual void LoadUrl(string url)
		{
			if (WebViewClient.ShouldOverrideUrlLoading(this, url)) return;
			if (index < history.Count - 1) history.RemoveRange(index + 1, history.Count - index - 1);
			history.Add(url); index++;
			WebViewClient.OnPageStarted(this, url, null);
			WebViewClient.OnPageFinished(this, url);
		}
		/// <summary>Shows the given content as a page of its own (it joins the history as a data: URL).</summary>
		public void LoadData(string data, string mimeType, string encoding) => LoadDataWithBaseURL(null, data, mimeType, encoding, null);
		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			var url = historyUrl ?? "data:" + mimeType + "," + Uri.EscapeDataString(data ?? "");
			if (index < history.Count - 1) history.RemoveRange(index + 1, history.Count - index - 1);
			history.Add(url); index++; Data = data;
			WebViewClient.OnPageFinished(this, url);
		}
		public string Data { get; private set; }
		public bool CanGoBack() => index > 0;
		public void GoBack() { if (CanGoBack()) { index--; WebViewClient.OnPageFinished(this, Url); } }
		public void Reload() { if (Url != null) { WebViewClient.OnPageStarted(this, Url, null); WebViewClient.OnPageFinished(this, Url); } }
		public void StopLoading() { }
		public void ClearHistory() { if (index >= 0) { var u = Url; history.Clear(); history.Add(u); index = 0; } }
		/// <summary>There is no script engine: the callback gets "null", as for a script that returns nothing.</summary>
		public void EvaluateJavascript(string script, IValueCallback resultCallback) => resultCallback?.OnReceiveValue(new Java.Lang.String("null"));
	}

	public interface IValueCallback : IJavaObject { void OnReceiveValue(Java.Lang.Object value); }
}
