// Stand-in for Mono.Android's Android.Webkit resource and error types, Android.Net.Http.SslError and Android.OS.Message:
// plain holders of what a page load reports; the handlers remember what the client decided.
using System.Collections.Generic;
using System.IO;

namespace Android.Webkit
{
	public enum ClientError { Unknown = -1, HostLookup = -2, UnsupportedAuthScheme = -3, Authentication = -4, ProxyAuthentication = -5, Connect = -6, Io = -7, Timeout = -8, RedirectLoop = -9, UnsupportedScheme = -10, FailedSslHandshake = -11, BadUrl = -12, File = -13, FileNotFound = -14, TooManyRequests = -15, UnsafeResource = -16 }
	public enum SafeBrowsingThreat { Unknown = 0, Malware = 1, Phishing = 2, UnwantedSoftware = 3, Billing = 4 }

	public class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse(string mimeType, string encoding, Stream data) : this(mimeType, encoding, 200, "OK", new Dictionary<string, string>(), data) { }
		public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, Stream data)
		{
			MimeType = mimeType; Encoding = encoding; StatusCode = statusCode; ReasonPhrase = reasonPhrase; ResponseHeaders = responseHeaders; Data = data;
		}
		public string MimeType { get; set; }
		public string Encoding { get; set; }
		public int StatusCode { get; }
		public string ReasonPhrase { get; }
		public IDictionary<string, string> ResponseHeaders { get; set; }
		public Stream Data { get; set; }
	}

	public class WebResourceError : Java.Lang.Object
	{
		public WebResourceError(ClientError errorCode, string description) { ErrorCode = errorCode; Description = description; }
		public ClientError ErrorCode { get; }
		public string Description { get; }
	}

	/// <summary>
	/// DidCrash is always false in this stub, while Android reports whether the render process
	/// crashed.
	/// </summary>
	public class RenderProcessGoneDetail : Java.Lang.Object { public bool DidCrash() => false; }

	/// <summary>What the client decided about a request that needs an answer: proceed or cancel.</summary>
	public abstract class DecisionHandler : Java.Lang.Object
	{
		public bool? Proceeded { get; private set; }
		public virtual void Cancel() => Proceeded = false;
		protected void Proceed() => Proceeded = true;
	}
	/// <summary>
	/// The user name and password are ignored here, while Android sends them to the server.
	/// </summary>
	public class HttpAuthHandler : DecisionHandler { public void Proceed(string username, string password) => Proceed(); }
	public class SslErrorHandler : DecisionHandler { public new void Proceed() => base.Proceed(); }
	public class ClientCertRequest : DecisionHandler
	{
		public ClientCertRequest(string host, int port) { Host = host; Port = port; }
		public string Host { get; }
		public int Port { get; }
		public void Ignore() => Cancel();
	}
	public class SafeBrowsingResponse : Java.Lang.Object
	{
		public bool? ShownInterstitial { get; private set; }
		public void ShowInterstitial(bool allowReporting) => ShownInterstitial = true;
		public void BackToSafety(bool report) => ShownInterstitial = false;
		public void Proceed(bool report) => ShownInterstitial = false;
	}
}

namespace Android.Net.Http
{
	public enum SslErrorType { NotYetValid = 0, Expired = 1, IdMismatch = 2, Untrusted = 3, DateInvalid = 4, Invalid = 5 }
	public class SslError : Java.Lang.Object
	{
		public SslError(SslErrorType error, string url) { PrimaryError = error; Url = url; }
		public SslErrorType PrimaryError { get; }
		public string Url { get; }
	}
}

namespace Android.OS
{
	/// <summary>A message for a handler; SendToTarget runs the handler's callback on its looper.</summary>
	public sealed class Message : Java.Lang.Object
	{
		public int What { get; set; }
		public Java.Lang.Object Obj { get; set; }
		public Handler Target { get; set; }
		public System.Action Callback { get; set; }
		/// <summary>
		/// A message without a Callback is dropped here, while Android delivers it to the handler's
		/// HandleMessage.
		/// </summary>
		public void SendToTarget() { if (Target != null && Callback != null) Target.Post(Callback); }
	}
}
