// Stand-in for Mono.Android's Android.Content: Intent, and the preference and dialog interfaces the app names.
using System;
using Android.Runtime;

namespace Android.Content
{
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context context, Type type) { Component = type; }
		public string Action { get; }
		public Android.Net.Uri Data { get; }
		public Type Component { get; }
	}

	public interface ISharedPreferences : IJavaObject { }
	public interface IDialogInterface : IJavaObject { }
	public interface IDialogInterfaceOnCancelListener : IJavaObject { void OnCancel(IDialogInterface dialog); }
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri(string text) { this.text = text; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public override string ToString() => text;
	}
}
