// Stand-in for Firebase Remote Config and Crashlytics, and for the Branch.io SDK. The host has no network and no
// Firebase project: a remote config fetch brings nothing new (Activate() is false, values are the defaults), Crashlytics
// keeps its keys, logs and recorded exceptions in memory without sending them, and a Branch session reports that the
// server could not be reached.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.RemoteConfig
{
	public class FirebaseRemoteConfig : Java.Lang.Object
	{
		readonly Dictionary<string, string> active = new();
		public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig();
		public FirebaseRemoteConfigSettings Settings { get; private set; }
		public Android.Gms.Tasks.Task SetConfigSettingsAsync(FirebaseRemoteConfigSettings settings) { Settings = settings; return Android.Gms.Tasks.Task.FromResult(null); }
		/// <summary>Nothing is fetched: the task completes with no new values.</summary>
		public Android.Gms.Tasks.Task FetchAsync(long minimumFetchIntervalInSeconds) => Android.Gms.Tasks.Task.FromResult(null);
		/// <summary>True when fetched values were made active; nothing was fetched.</summary>
		public bool Activate() => false;
		/// <summary>The active value, else "" as for a key with no default.</summary>
		public string GetString(string key) => active.TryGetValue(key, out var v) ? v : "";
	}

	public class FirebaseRemoteConfigSettings : Java.Lang.Object
	{
		FirebaseRemoteConfigSettings(long fetchTimeout, long minimumFetchInterval) { FetchTimeoutInSeconds = fetchTimeout; MinimumFetchIntervalInSeconds = minimumFetchInterval; }
		public long FetchTimeoutInSeconds { get; }
		public long MinimumFetchIntervalInSeconds { get; }
		public class Builder : Java.Lang.Object
		{
			long timeout = 60, interval = 43200;
			public Builder SetFetchTimeoutInSeconds(long duration) { timeout = duration; return this; }
			public Builder SetMinimumFetchIntervalInSeconds(long duration) { interval = duration; return this; }
			public FirebaseRemoteConfigSettings Build() => new FirebaseRemoteConfigSettings(timeout, interval);
		}
	}
}

namespace Firebase.Crashlytics
{
	public class FirebaseCrashlytics : Java.Lang.Object
	{
		public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics();
		public bool CollectionEnabled { get; private set; } = true;
		public IDictionary<string, string> CustomKeys { get; } = new Dictionary<string, string>();
		public IList<string> Logs { get; } = new List<string>();
		public IList<Java.Lang.Throwable> RecordedExceptions { get; } = new List<Java.Lang.Throwable>();
		public void SetCrashlyticsCollectionEnabled(bool enabled) => CollectionEnabled = enabled;
		public void SetCustomKey(string key, string value) => CustomKeys[key] = value;
		public void Log(string message) => Logs.Add(message);
		public void RecordException(Java.Lang.Throwable throwable) => RecordedExceptions.Add(throwable);
	}
}

namespace BranchXamarinSDK
{
	public class Branch : Java.Lang.Object
	{
		static Branch instance;
		public static bool Debug { get; set; }
		public static Branch GetInstance() => instance ??= new Branch();
		public int MaxRetries { get; private set; } = 3;
		public void SetMaxRetries(int maxRetries) => MaxRetries = maxRetries;
	}

	public class BranchError : Java.Lang.Object
	{
		public BranchError(string message, int code) { ErrorMessage = message; ErrorCode = code; }
		public string ErrorMessage { get; }
		public int ErrorCode { get; }
	}

	public interface IBranchSessionInterface
	{
		void InitSessionComplete(Dictionary<string, object> data);
		void SessionRequestError(BranchError error);
	}

	public static class BranchAndroid
	{
		/// <summary>Branch's code for "no connectivity".</summary>
		public const int ErrBranchNoConnectivity = -113;
		public static Branch GetAutoInstance(Context context) => Branch.GetInstance();
		/// <summary>Starts a session: with no network, the listener hears on the main looper that the server was not reached.</summary>
		public static void Init(Activity activity, string branchKey, IBranchSessionInterface callback) =>
			new Handler(Looper.MainLooper).Post(() => callback.SessionRequestError(new BranchError("Trouble reaching the Branch servers, please try again shortly.", ErrBranchNoConnectivity)));
	}
}
