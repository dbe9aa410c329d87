// Stand-in for Mono.Android's Android.Content.ISharedPreferences and its editor: named key-value stores kept in memory
// for the life of the process (Android keeps them in files of the app's data folder).
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	public interface ISharedPreferences : IJavaObject
	{
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		long GetLong(string key, long defValue);
		int GetInt(string key, int defValue);
		bool Contains(string key);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor Remove(string key);
		ISharedPreferencesEditor Clear();
		bool Commit();
		void Apply();
	}

	internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, Dictionary<string, object>> files = new();
		readonly Dictionary<string, object> values;
		public SharedPreferences(string name) { lock (files) { if (!files.TryGetValue(name, out values)) files[name] = values = new(); } }

		T Get<T>(string key, T defValue) { lock (values) return values.TryGetValue(key, out var v) ? (T)v : defValue; }
		public string GetString(string key, string defValue) => Get(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
		public ISharedPreferencesEditor Edit() => new Editor(values);

		/// <summary>Collects changes; Commit/Apply write them all at once (a clear first, then the puts and removes).</summary>
		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly Dictionary<string, object> target;
			readonly List<(string key, object value, bool remove)> changes = new();
			bool clear;
			public Editor(Dictionary<string, object> target) { this.target = target; }
			ISharedPreferencesEditor Put(string key, object value) { lock (changes) changes.Add((key, value, false)); return this; }
			public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
			public ISharedPreferencesEditor Remove(string key) { lock (changes) changes.Add((key, null, true)); return this; }
			public ISharedPreferencesEditor Clear() { clear = true; return this; }
			public bool Commit()
			{
				lock (target) lock (changes)
				{
					if (clear) target.Clear();
					foreach (var (key, value, remove) in changes) if (remove) target.Remove(key); else target[key] = value;
					changes.Clear(); clear = false;
				}
				return true;
			}
			public void Apply() => Commit();
		}
	}
}
