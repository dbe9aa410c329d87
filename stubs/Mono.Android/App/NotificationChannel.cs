// Stand-in for Mono.Android's notification channels (Android 8.0+): Android.App.NotificationChannel, NotificationImportance,
// NotificationManager (the device's channels, in memory) and Android.Media.AudioAttributes; and Android.Content.ActivityNotFoundException.
using System.Collections.Generic;

namespace Android.App
{
	public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

	public class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; }
		public string Description { get; set; }
		public bool ShouldVibrate { get; private set; }
		public Android.Net.Uri Sound { get; private set; }
		public void EnableVibration(bool vibration) => ShouldVibrate = vibration;
		/// <summary>
		/// The audio attributes are ignored in this stub, while Android keeps them with the
		/// channel.
		/// </summary>
		public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) => Sound = sound;
	}

	/// <summary>The device's notification channels, by id (a channel once created keeps its settings, as on Android).</summary>
	public class NotificationManager : Java.Lang.Object
	{
		internal static NotificationManager Device { get; } = new NotificationManager();
		readonly Dictionary<string, NotificationChannel> channels = new();
		/// <summary>
		/// A second channel with an existing id changes nothing in this stub, while Android still
		/// takes its new name and description.
		/// </summary>
		public void CreateNotificationChannel(NotificationChannel channel) { lock (channels) channels.TryAdd(channel.Id, channel); }
		public NotificationChannel GetNotificationChannel(string channelId) { lock (channels) return channels.TryGetValue(channelId, out var c) ? c : null; }
	}
}

namespace Android.Media
{
	public class AudioAttributes : Java.Lang.Object
	{
	}
}

namespace Android.Content
{
	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException(string message) : base(message) { }
	}
}
