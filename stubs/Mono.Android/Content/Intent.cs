// Stand-in for Mono.Android's Android.Content: Intent, and the preference and dialog interfaces the app names.
using System;
using System.Linq;
using Android.Runtime;

namespace Android.Content
{
	public class Intent : Java.Lang.Object, Android.OS.IParcelable
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionCreateDocument = "android.intent.action.CREATE_DOCUMENT";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraText = "android.intent.extra.TEXT";
		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context context, Type type) { Component = type; }
		public string Action { get; set; }
		public Android.Net.Uri Data { get; private set; }
		public string Type { get; private set; }
		public Type Component { get; }
		public ActivityFlags Flags { get; private set; }
		public System.Collections.Generic.ISet<string> Categories { get; } = new System.Collections.Generic.HashSet<string>();
		/// <summary>The extras, in a bundle made on the first put.</summary>
		public Android.OS.Bundle Extras { get; private set; }
		public Intent SetFlags([Android.Runtime.GeneratedEnum] ActivityFlags flags) { Flags = flags; return this; }
		public Intent SetAction(string action) { Action = action; return this; }
		public Intent AddFlags([Android.Runtime.GeneratedEnum] ActivityFlags flags) { Flags |= flags; return this; }
		public Intent AddCategory(string category) { Categories.Add(category); return this; }
		public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
		public Intent SetType(string type) { Type = type; Data = null; return this; }
		public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent PutExtra(string name, string value) { (Extras ??= new Android.OS.Bundle()).PutString(name, value); return this; }
		public Intent PutExtra(string name, int value) { (Extras ??= new Android.OS.Bundle()).PutInt(name, value); return this; }
		public Intent PutExtra(string name, bool value) { (Extras ??= new Android.OS.Bundle()).PutBoolean(name, value); return this; }
		public Intent PutExtra(string name, Android.OS.IParcelable value) { (Extras ??= new Android.OS.Bundle()).PutParcelable(name, value); return this; }
		public string GetStringExtra(string name) => Extras?.GetString(name);
		public Java.Lang.Object GetParcelableExtra(string name) => Extras?.Get(name);
		/// <summary>
		/// Android puts the title only when it is not null and copies the target's URI grant flags
		/// onto the chooser; this stub always puts the title and copies no flags.
		/// </summary>
		public static Intent CreateChooser(Intent target, string title) => new Intent("android.intent.action.CHOOSER").PutExtra("android.intent.extra.INTENT", target).PutExtra(ExtraTitle, title);
		/// <summary>The activity that would handle the intent: none here but the app's own explicit ones.</summary>
		public Android.Content.PM.ActivityInfo ResolveActivityInfo(Android.Content.PM.PackageManager pm, [Android.Runtime.GeneratedEnum] Android.Content.PM.PackageInfoFlags flags) => Component == null ? null : new Android.Content.PM.ActivityInfo { Name = Component.FullName };
		/// <summary>
		/// Only explicit intents resolve in this stub, to the app's own package and the component's
		/// type name. Android also matches implicit intents against installed activities, which
		/// here always give null.
		/// </summary>
		public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm) => Component == null ? null : new ComponentName(Android.App.Application.Context?.PackageName, Component.FullName);
	}

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 1073741824, SingleTop = 536870912, NewTask = 268435456, MultipleTask = 134217728, ClearTop = 67108864,
		ForwardResult = 33554432, PreviousIsTop = 16777216, ExcludeFromRecents = 8388608, BroughtToFront = 4194304,
		ResetTaskIfNeeded = 2097152, LaunchAdjacent = 4096, LaunchedFromHistory = 1048576, ClearWhenTaskReset = 524288, NewDocument = 524288,
		NoUserAction = 262144, ReorderToFront = 131072, NoAnimation = 65536, ClearTask = 32768, TaskOnHome = 16384,
		GrantReadUriPermission = 1, GrantWriteUriPermission = 2
	}

	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
	}

	public sealed class IntentSender : Java.Lang.Object { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute { public bool Exported { get; set; } public bool Enabled { get; set; } = true; }

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public interface IDialogInterface : IJavaObject { void Cancel(); void Dismiss(); }
	public interface IDialogInterfaceOnDismissListener : IJavaObject { void OnDismiss(IDialogInterface dialog); }
	public interface IDialogInterfaceOnCancelListener : IJavaObject { void OnCancel(IDialogInterface dialog); }
	public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }
	public class DialogClickEventArgs : EventArgs { public DialogClickEventArgs(int which) { Which = which; } public int Which { get; } }
	public class DialogMultiChoiceClickEventArgs : EventArgs { public DialogMultiChoiceClickEventArgs(int which, bool isChecked) { Which = which; IsChecked = isChecked; } public int Which { get; } public bool IsChecked { get; } }
}

namespace Android.Net
{
	/// <summary>A URI as text, with its parts as Android parses them.</summary>
	public class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		readonly string text;
		Uri(string text) { this.text = text; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public override string ToString() => text;
		System.Uri Parsed => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u : null;
		/// <summary>
		/// System.Uri lowercases the scheme, so this stub returns it lowercased, while Android
		/// returns it as written.
		/// </summary>
		public string Scheme => Parsed?.Scheme;
		public string Host => Parsed?.Host;
		/// <summary>The decoded path (for a relative URI, the text before any query or fragment).</summary>
		public string Path => Parsed is { } u ? System.Uri.UnescapeDataString(u.AbsolutePath) : text?.Split('?', '#')[0];
		public string LastPathSegment => Path?.TrimEnd('/').Split('/') is { Length: > 0 } s && s[^1].Length > 0 ? s[^1] : null;
		public string Query => Parsed?.Query.TrimStart('?') is { Length: > 0 } q ? System.Uri.UnescapeDataString(q) : null;
		/// <summary>
		/// For an opaque URI such as mailto:, Android throws UnsupportedOperationException. This
		/// stub instead answers from whatever query System.Uri finds, or null when the text is not
		/// an absolute URI.
		/// </summary>
		public string GetQueryParameter(string key) => Parsed?.Query.TrimStart('?').Split('&').Select(p => p.Split('=', 2)).FirstOrDefault(p => System.Uri.UnescapeDataString(p[0]) == key) is { } kv ? (kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1]) : "") : null;
		/// <summary>A file: URI of the file's absolute path.</summary>
		public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri);
	}
}

namespace Android.App
{
	/// <summary>A manifest filter: the intents a component takes.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
		public string[] Categories { get; set; }
		public string[] DataSchemes { get; set; }
		public string DataHost { get; set; }
	}
}
