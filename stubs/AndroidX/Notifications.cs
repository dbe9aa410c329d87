// Stand-in for AndroidX Core's NotificationCompat and NotificationManagerCompat: notifications are built as values and
// posted to the device's list of shown notifications in memory (nothing is drawn in a status bar).
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;

namespace AndroidX.Core.App
{
	public static class NotificationCompat
	{
		public const int PriorityMax = 2, PriorityHigh = 1, PriorityDefault = 0;
		public const int VisibilityPublic = 1, VisibilityPrivate = 0, VisibilitySecret = -1;

		public abstract class Style : Java.Lang.Object { }
		public class DecoratedCustomViewStyle : Style { }

		public class Builder : Java.Lang.Object
		{
			readonly Notification n;
			public Builder(Context context, string channelId) { n = new Notification { ChannelId = channelId }; }
			public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
			public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Builder SetContentTitle(string title) { n.Title = title; return this; }
			public Builder SetContentText(string text) { n.Text = text; return this; }
			public Builder SetVisibility(int visibility) { n.Visibility = visibility; return this; }
			public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
			public Builder SetColor(int argb) { n.Color = argb; return this; }
			public Builder SetPriority(int priority) { n.Priority = priority; return this; }
			public Builder SetWhen(long when) { n.When = when; return this; }
			public Builder SetVibrate(long[] pattern) { n.Vibrate = pattern; return this; }
			public Builder SetSound(Android.Net.Uri sound) { n.Sound = sound; return this; }
			public Builder SetStyle(Style style) { n.Style = style; return this; }
			public Builder SetCustomContentView(RemoteViews contentView) { n.ContentView = contentView; return this; }
			public Builder SetCustomBigContentView(RemoteViews contentView) { n.BigContentView = contentView; return this; }
			public Notification Build() => n;
		}
	}

	/// <summary>Posts notifications to the device's list, by id (a new one with the same id replaces the old).</summary>
	public sealed class NotificationManagerCompat : Java.Lang.Object
	{
		static readonly NotificationManagerCompat instance = new();
		NotificationManagerCompat() { }
		public static NotificationManagerCompat From(Context context) => instance;
		public IDictionary<int, Notification> Shown { get; } = new Dictionary<int, Notification>();
		public void Notify(int id, Notification notification) => Shown[id] = notification;
		public void Cancel(int id) => Shown.Remove(id);
		public void CancelAll() => Shown.Clear();
		/// <summary>The host shows notifications.</summary>
		public bool AreNotificationsEnabled() => true;
	}
}
