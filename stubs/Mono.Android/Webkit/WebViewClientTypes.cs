// Stand-in for Mono.Android's Android.Webkit client callback types, Android.Net.Http.SslError and Android.OS.Message:
// plain holders of what the page loading reports; the callbacks that answer (proceed/cancel) record the answer.
using System;
using System.Collections.Generic;

namespace Android.Webkit
{
	public enum ClientError { Unknown = -1, HostLookup = -2, UnsupportedAuthScheme = -3, Authentication = -4, ProxyAuthentication = -5, Connect = -6, Io = -7, Timeout = -8, RedirectLoop = -9, UnsupportedScheme = -10, FailedSslHandshake = -11, BadUrl = -12, File = -13, FileNotFound = -14, TooManyRequests = -15, UnsafeResource = -16 }

	public enum SafeBrowsingThreat { Unknown = 0, Malware = 1, Phishing = 2, UnwantedSoftware = 3, Billing = 4 }

	/// <summary>A callback that is answered once; Answer tells how (null while unanswered).</summary>
	public abstract class AnsweredCallback : Java.Lang.Object
	{
		public string Answer { get; protected set; }
	}

	public class ClientCertRequest : AnsweredCallback
	{
		public ClientCertRequest(string host, int port) { Host = host; Port = port; }
		public string Host { get; }
		public int Port { get; }
		public void Cancel() => Answer = "cancel";
		public void Ignore() => Answer = "ignore";
	}

	public class HttpAuthHandler : AnsweredCallback
	{
		public void Cancel() => Answer = "cancel";
		public void Proceed(string username, string password) => Answer = "proceed";
	}

	public class SslErrorHandler : AnsweredCallback
	{
		public void Cancel() => Answer = "cancel";
		public void Proceed() => Answer = "proceed";
	}

	public class SafeBrowsingResponse : AnsweredCallback
	{
		public void ShowInterstitial(bool allowReporting) => Answer = "interstitial";
		public void Proceed(bool report) => Answer = "proceed";
		public void BackToSafety(bool report) => Answer = "back";
	}

	public class WebResourceError : Java.Lang.Object
	{
		public WebResourceError(ClientError errorCode, string description) { ErrorCode = errorCode; Description = description; }
		public ClientError ErrorCode { get; }
		public string Description { get; }
	}

	public class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders)
		{ MimeType = mimeType; Encoding = encoding; StatusCode = statusCode; ReasonPhrase = reasonPhrase; ResponseHeaders = responseHeaders ?? new Dictionary<string, string>(); }
		public string MimeType { get; }
		public string Encoding { get; }
		public int StatusCode { get; }
		public string ReasonPhrase { get; }
		public IDictionary<string, string> ResponseHeaders { get; }
	}

	public class RenderProcessGoneDetail : Java.Lang.Object
	{
		public bool DidCrash() => false;
	}
}

namespace Android.Net.Http
{
	public class SslError : Java.Lang.Object
	{
		public SslError(int error, string url) { PrimaryError = error; Url = url; }
		public int PrimaryError { get; }
		public string Url { get; }
	}
}

namespace Android.OS
{
	/// <summary>A message that runs its callback on its handler's looper when sent.</summary>
	public sealed class Message : Java.Lang.Object
	{
		public Handler Target { get; set; }
		public Action Callback { get; set; }
		public void SendToTarget() { if (Target != null && Callback != null) Target.Post(Callback); }
	}
}
