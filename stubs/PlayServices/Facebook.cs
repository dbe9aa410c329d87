// Stand-in for the Facebook Android SDK bindings (Xamarin.Facebook: core, login, app events). The host has no
// Facebook app: the SDK is initialized only when SdkInitialize is called, a login cannot be done here and reports
// cancelled (no access token), and app events are kept in memory (Events) instead of being sent.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook
{
	public enum LoggingBehavior { Requests, IncludeAccessTokens, IncludeRawResponses, Cache, AppEvents, DeveloperErrors, GraphApiDebugWarning, GraphApiDebugInfo }

	public static class FacebookSdk
	{
		static readonly HashSet<LoggingBehavior> loggingBehaviors = new();
		public static bool IsInitialized { get; private set; }
		public static void SdkInitialize(Context applicationContext) => IsInitialized = true;
		public static void AddLoggingBehavior(LoggingBehavior behavior) => loggingBehaviors.Add(behavior);
		public static bool IsLoggingBehaviorEnabled(LoggingBehavior behavior) => loggingBehaviors.Contains(behavior);
	}

	public class FacebookException : Java.Lang.RuntimeException
	{
		public FacebookException(string message) : base(message) { }
	}

	public interface IFacebookCallback
	{
		void OnCancel();
		void OnError(FacebookException error);
		void OnSuccess(Java.Lang.Object result);
	}

	public interface ICallbackManager { }

	public static class CallbackManagerFactory
	{
		sealed class CallbackManager : Java.Lang.Object, ICallbackManager { }
		public static ICallbackManager Create() => new CallbackManager();
	}

	public class AccessToken : Java.Lang.Object
	{
		public AccessToken(string token, DateTime expires) { Token = token; Expires = expires; }
		/// <summary>The token of the signed-in user; none here (nobody can sign in on the host).</summary>
		public static AccessToken CurrentAccessToken { get; set; }
		public string Token { get; }
		public DateTime Expires { get; }
		public bool IsExpired => DateTime.UtcNow >= Expires;
	}
}

namespace Xamarin.Facebook.Login
{
	public enum LoginBehavior { NativeWithFallback, NativeOnly, KatanaOnly, WebOnly, DialogOnly, DeviceAuth }

	public class LoginResult : Java.Lang.Object
	{
		public LoginResult(AccessToken accessToken) { AccessToken = accessToken; }
		public AccessToken AccessToken { get; }
	}

	public class LoginManager : Java.Lang.Object
	{
		readonly Dictionary<ICallbackManager, IFacebookCallback> callbacks = new();
		public static LoginManager Instance { get; } = new LoginManager();
		public LoginBehavior LoginBehavior { get; private set; } = LoginBehavior.NativeWithFallback;
		public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) => callbacks[callbackManager] = callback;
		public LoginManager SetLoginBehavior(LoginBehavior loginBehavior) { LoginBehavior = loginBehavior; return this; }
		/// <summary>The host has no Facebook app nor web login: the login ends at once as cancelled by the user.</summary>
		public void LogInWithReadPermissions(AndroidX.Fragment.App.Fragment fragment, ICallbackManager callbackManager, ICollection<string> permissions)
		{
			if (callbacks.TryGetValue(callbackManager, out var callback))
				callback.OnCancel();
		}
		public void LogOut() => AccessToken.CurrentAccessToken = null;
	}
}

namespace Xamarin.Facebook.AppEvents
{
	public class AppEventsLogger : Java.Lang.Object
	{
		AppEventsLogger() { }
		/// <summary>The events logged, in order (nothing is sent from the host).</summary>
		public static List<(string Name, Bundle Parameters)> Events { get; } = new();
		public static AppEventsLogger NewLogger(Context context) => new AppEventsLogger();
		public void LogEvent(string eventName, Bundle parameters) { lock (Events) Events.Add((eventName, parameters)); }
	}
}
