// Stand-in for the AppsFlyer Android SDK: com.appsflyer.AppsFlyerLib. The host has no attribution server: Start
// records the key, the device's AppsFlyer id is made once per run, and no conversion data ever arrives.
using System;
using Android.Content;
using Android.Runtime;

namespace Com.Appsflyer
{
	public class AppsFlyerLib : Java.Lang.Object
	{
		string uid;
		public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();
		public string DevKey { get; private set; }
		public bool IsDebugLog { get; private set; }
		public bool IsStarted { get; private set; }
		public void Start(Context context, string devKey) { DevKey = devKey; IsStarted = true; }
		/// <summary>Conversion data comes from the AppsFlyer servers: none here, so the listener is never called.</summary>
		public void RegisterConversionListener(Context context, IJavaObject conversionDataListener) { }
		public void SetDebugLog(bool shouldEnable) => IsDebugLog = shouldEnable;
		/// <summary>The SDK's id of this install: the time of first use and a random number.</summary>
		public string GetAppsFlyerUID(Context context) => uid ??= DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "-" + Random.Shared.NextInt64(long.MaxValue);
	}
}
