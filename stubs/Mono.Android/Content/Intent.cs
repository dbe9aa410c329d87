// Stand-in for Mono.Android's Android.Content: Intent, shared preferences kept in memory per name, and the
// dialog interfaces.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context context, Type type) { Component = type; }
		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public Type Component { get; set; }
		public ActivityFlags Flags { get; set; }
		public Bundle Extras { get; private set; }
		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent PutExtra(string name, string value) { (Extras ??= new Bundle()).PutString(name, value); return this; }
		public Intent PutExtra(string name, int value) { (Extras ??= new Bundle()).PutInt(name, value); return this; }
		public Intent PutExtra(string name, bool value) { (Extras ??= new Bundle()).PutBoolean(name, value); return this; }
		public string GetStringExtra(string name) => Extras?.GetString(name);
		public int GetIntExtra(string name, int defaultValue) => Extras?.GetInt(name, defaultValue) ?? defaultValue;
		public bool GetBooleanExtra(string name, bool defaultValue) => Extras?.GetBoolean(name, defaultValue) ?? defaultValue;
	}
	[Flags] public enum ActivityFlags { NewTask = 268435456, ClearTop = 67108864, ClearTask = 32768, SingleTop = 536870912, NoHistory = 1073741824 }

	public interface ISharedPreferences : IJavaObject
	{
		bool Contains(string key);
		string GetString(string key, string defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		bool GetBoolean(string key, bool defValue);
		float GetFloat(string key, float defValue);
		IDictionary<string, object> All { get; }
		ISharedPreferencesEditor Edit();
	}
	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutFloat(string key, float value);
		ISharedPreferencesEditor Remove(string key);
		ISharedPreferencesEditor Clear();
		bool Commit();
		void Apply();
	}

	/// <summary>One preferences file per name, kept for the life of the process; edits land on Commit/Apply.</summary>
	internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> files = new();
		readonly Dictionary<string, object> values = new();
		internal static SharedPreferences Get(string name) { lock (files) return files.TryGetValue(name ?? "", out var p) ? p : files[name ?? ""] = new SharedPreferences(); }
		T Read<T>(string key, T def) { lock (values) return values.TryGetValue(key, out var v) ? (T)v : def; }
		public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
		public string GetString(string key, string defValue) => Read(key, defValue);
		public int GetInt(string key, int defValue) => Read(key, defValue);
		public long GetLong(string key, long defValue) => Read(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
		public float GetFloat(string key, float defValue) => Read(key, defValue);
		public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object>(values); } }
		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs; readonly List<Action<Dictionary<string, object>>> edits = new();
			public Editor(SharedPreferences prefs) { this.prefs = prefs; }
			ISharedPreferencesEditor Put(string key, object value) { edits.Add(d => { if (value == null) d.Remove(key); else d[key] = value; }); return this; }
			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
			public ISharedPreferencesEditor Remove(string key) => Put(key, null);
			public ISharedPreferencesEditor Clear() { edits.Insert(0, d => d.Clear()); return this; }
			public bool Commit() { lock (prefs.values) { foreach (var e in edits) e(prefs.values); } edits.Clear(); return true; }
			public void Apply() => Commit();
		}
	}

	public interface IDialogInterface : IJavaObject { void Cancel(); void Dismiss(); }
	public interface IDialogInterfaceOnCancelListener : IJavaObject { void OnCancel(IDialogInterface dialog); }
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri(string text) { this.text = text; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;
		public override string ToString() => text;
	}
}
