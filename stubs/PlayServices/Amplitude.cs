// Stand-in for the Amplitude Android SDK (Com.Amplitude.Api): the client keeps the events it is given in memory;
// the host has no network, so nothing is uploaded.
using System.Collections.Generic;
using Android.Content;
using Org.Json;

namespace Com.Amplitude.Api
{
	public static class Amplitude
	{
		public static AmplitudeClient Instance { get; } = new AmplitudeClient();
	}

	public class AmplitudeClient : Java.Lang.Object
	{
		public string ApiKey { get; private set; }
		public List<(string EventType, JSONObject Properties)> LoggedEvents { get; } = new List<(string, JSONObject)>();
		public AmplitudeClient Initialize(Context context, string apiKey) { ApiKey = apiKey; return this; }
		/// <summary>Events before Initialize are dropped, as the SDK does without an API key.</summary>
		public void LogEvent(string eventType, JSONObject eventProperties) { if (ApiKey != null) LoggedEvents.Add((eventType, eventProperties)); }
	}
}
