// Stand-in for Firebase Analytics (Firebase.Analytics.FirebaseAnalytics) and Google Analytics for Android
// (Android.Gms.Analytics). The host sends nothing: events and hits are kept in memory, in order (Events, Hits).
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
	public class FirebaseAnalytics : Java.Lang.Object
	{
		static FirebaseAnalytics instance;
		/// <summary>
		/// GetInstance ignores the context and gives one shared instance, as the library does, but
		/// LogEvent here only stores the event, and nothing ever reaches Firebase.
		/// </summary>
		public static FirebaseAnalytics GetInstance(Context context) => instance ??= new FirebaseAnalytics();
		public List<(string Name, Bundle Parameters)> Events { get; } = new();
		public void LogEvent(string name, Bundle parameters) { lock (Events) Events.Add((name, parameters)); }
	}
}

namespace Android.Gms.Analytics
{
	public class GoogleAnalytics : Java.Lang.Object
	{
		static GoogleAnalytics instance;
		public static GoogleAnalytics GetInstance(Context context) => instance ??= new GoogleAnalytics();
		public int LocalDispatchPeriod { get; private set; } = 1800;
		/// <summary>
		/// The period is only stored. No hit is ever dispatched, unlike Google Analytics, which
		/// sends its queued hits at this interval.
		/// </summary>
		public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds) => LocalDispatchPeriod = dispatchPeriodInSeconds;
		public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
	}

	public class Tracker : Java.Lang.Object
	{
		readonly Dictionary<string, string> fields = new();
		internal Tracker(string trackingId) { TrackingId = trackingId; }
		public string TrackingId { get; }
		/// <summary>The hits sent, each with the tracker's fields (the screen name) at the time.</summary>
		public List<IDictionary<string, string>> Hits { get; } = new();
		public void SetScreenName(string screenName) => fields["&cd"] = screenName;
		public void Send(IDictionary<string, string> @params) { var hit = new Dictionary<string, string>(fields); foreach (var p in @params) hit[p.Key] = p.Value; lock (Hits) Hits.Add(hit); }
	}

	public static class HitBuilders
	{
		public class HitBuilder : Java.Lang.Object
		{
			protected readonly Dictionary<string, string> Fields = new();
			public IDictionary<string, string> Build() => new Dictionary<string, string>(Fields);
		}
		public class ScreenViewBuilder : HitBuilder { public ScreenViewBuilder() { Fields["&t"] = "screenview"; } }
		public class EventBuilder : HitBuilder
		{
			public EventBuilder() { Fields["&t"] = "event"; }
			public EventBuilder SetAction(string action) { Fields["&ea"] = action; return this; }
			public EventBuilder SetCategory(string category) { Fields["&ec"] = category; return this; }
			public EventBuilder SetLabel(string label) { Fields["&el"] = label; return this; }
		}
	}
}
