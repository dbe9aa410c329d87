// Stand-in for the Segment analytics Android SDK: Analytics (identify, track), its Builder, Options, Traits, Properties
// and the integration factories. This host has no network: the calls are kept in memory, in the order made, and sent nowhere.
using System.Collections.Generic;
using Android.Content;
using Com.Segment.Analytics.Integrations;

namespace Com.Segment.Analytics
{
	public class Analytics : Java.Lang.Object
	{
		static Analytics singleton;
		readonly List<(string type, string name, ValueMap values, Options options)> calls = new();

		Analytics(string writeKey, IReadOnlyList<Integration.Factory> factories) { WriteKey = writeKey; Factories = factories; }
		public string WriteKey { get; }
		public IReadOnlyList<Integration.Factory> Factories { get; }
		/// <summary>The calls made, oldest first.</summary>
		public IReadOnlyList<(string type, string name, ValueMap values, Options options)> Calls => calls;

		/// <summary>The app's instance: the one set by SetSingletonInstance, else one with no write key.</summary>
		public static Analytics With(Context context) => singleton ??= new Analytics(null, new Integration.Factory[0]);
		/// <summary>Sets the app's instance once; later calls are ignored, as the SDK does.</summary>
		public static void SetSingletonInstance(Analytics analytics) { lock (typeof(Analytics)) singleton ??= analytics; }

		public void Identify(string userId, Traits traits, Options options) { lock (calls) calls.Add(("identify", userId, traits, options)); }
		public void Track(string eventName, Properties properties, Options options) { lock (calls) calls.Add(("track", eventName, properties, options)); }

		public sealed class LogLevel : Java.Lang.Object
		{
			LogLevel(string name) { Name = name; }
			public string Name { get; }
			public static LogLevel None { get; } = new LogLevel("NONE");
			public static LogLevel Verbose { get; } = new LogLevel("VERBOSE");
		}

		public class Builder : Java.Lang.Object
		{
			readonly string writeKey;
			readonly List<Integration.Factory> factories = new();
			public Builder(Context context, string writeKey) { this.writeKey = writeKey; }
			public Analytics.LogLevel Level { get; private set; } = Analytics.LogLevel.None;
			public bool TracksAttributionInformation { get; private set; }
			public bool TracksApplicationLifecycleEvents { get; private set; }
			public Builder LogLevel(Analytics.LogLevel logLevel) { Level = logLevel; return this; }
			public Builder Use(Integration.Factory factory) { factories.Add(factory); return this; }
			public Builder TrackAttributionInformation() { TracksAttributionInformation = true; return this; }
			public Builder TrackApplicationLifecycleEvents() { TracksApplicationLifecycleEvents = true; return this; }
			public Analytics Build() => new Analytics(writeKey, factories.ToArray());
		}
	}

	/// <summary>Which integrations a call goes to, and extra context sent with it.</summary>
	public class Options : Java.Lang.Object
	{
		public IDictionary<string, bool> Integrations { get; } = new Dictionary<string, bool>();
		public IDictionary<string, Java.Lang.Object> Context { get; } = new Dictionary<string, Java.Lang.Object>();
		public Options SetIntegration(string integrationKey, bool enabled) { Integrations[integrationKey] = enabled; return this; }
		public Options PutContext(string key, Java.Lang.Object value) { Context[key] = value; return this; }
	}

	public class Traits : ValueMap
	{
		public new Traits PutValue(string key, Java.Lang.Object value) { base.PutValue(key, value); return this; }
	}

	public class Properties : ValueMap
	{
	}
}

namespace Com.Segment.Analytics.Integrations
{
	public abstract class Integration : Java.Lang.Object
	{
		/// <summary>Makes an integration (a destination of the calls) for a write key.</summary>
		public abstract class Factory : Java.Lang.Object
		{
			public abstract string Key { get; }
		}
	}
}
