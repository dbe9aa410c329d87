// Stand-in for Firebase Cloud Messaging (Firebase.Messaging): the service that receives push messages and new tokens.
// This host has no Firebase connection: the service receives only what the host hands it, and a token request fails as
// it fails on a device without Play services (SERVICE_NOT_AVAILABLE).
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Messaging
{
	public class RemoteMessage : Java.Lang.Object
	{
		public RemoteMessage(IDictionary<string, string> data) { Data = data ?? new Dictionary<string, string>(); }
		public IDictionary<string, string> Data { get; }
	}

	public class FirebaseMessagingService : Service
	{
		public virtual void OnMessageReceived(RemoteMessage message) { }
		public virtual void OnNewToken(string token) { }
		/// <summary>The messaging service is started, never bound.</summary>
		public override IBinder OnBind(Intent intent) => null;
	}

	public class FirebaseMessaging : Java.Lang.Object
	{
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();
		public Android.Gms.Tasks.Task GetToken() => Android.Gms.Tasks.Task.FromException(new Java.IO.IOException("SERVICE_NOT_AVAILABLE"));
	}
}
