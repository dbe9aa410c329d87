// Stand-in for Mono.Android's Android.Content.ISharedPreferences and its editor: named key-value stores, each kept as
// Android keeps it, in the file shared_prefs/<name>.xml of the app's data folder (read when the process first opens it,
// written at each commit), and shared in memory by every opener of the process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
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
		readonly string path;
		public SharedPreferences(string name)
		{
			path = Context.Path(System.IO.Path.Combine("shared_prefs", name + ".xml"));
			lock (files) { if (!files.TryGetValue(path, out values)) files[path] = values = Read(path); }
		}

		/// <summary>Android's form: &lt;map&gt; with a &lt;string name="…"&gt;text&lt;/string&gt; or a &lt;boolean|long|int name="…" value="…"/&gt; per key.</summary>
		static Dictionary<string, object> Read(string path) => !File.Exists(path) ? new() : XDocument.Load(path).Root.Elements().ToDictionary(e => (string)e.Attribute("name"), e => e.Name.LocalName switch
		{
			"string" => e.Value,
			"boolean" => bool.Parse((string)e.Attribute("value")),
			"long" => long.Parse((string)e.Attribute("value"), CultureInfo.InvariantCulture),
			_ => (object)int.Parse((string)e.Attribute("value"), CultureInfo.InvariantCulture)
		});
		/// <summary>
		/// Only string, boolean, long and int values are kept; any other value type is written as
		/// an int element. Android also stores float and string-set values.
		/// </summary>
		static void Write(string path, Dictionary<string, object> values)
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			new XDocument(new XElement("map", values.Select(p => p.Value is string text ? new XElement("string", new XAttribute("name", p.Key), text)
				: new XElement(p.Value switch { bool => "boolean", long => "long", _ => "int" }, new XAttribute("name", p.Key),
					new XAttribute("value", Convert.ToString(p.Value, CultureInfo.InvariantCulture).ToLowerInvariant()))))).Save(path + ".new");
			File.Move(path + ".new", path, true);
		}

		T Get<T>(string key, T defValue) { lock (values) return values.TryGetValue(key, out var v) ? (T)v : defValue; }
		public string GetString(string key, string defValue) => Get(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
		public ISharedPreferencesEditor Edit() => new Editor(values, path);

		/// <summary>Collects changes; Commit/Apply write them all at once (a clear first, then the puts and removes), and the store to its file.</summary>
		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly Dictionary<string, object> target;
			readonly string path;
			readonly List<(string key, object value, bool remove)> changes = new();
			bool clear;
			public Editor(Dictionary<string, object> target, string path) { this.target = target; this.path = path; }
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
					Write(path, target);
				}
				// Commit always returns true here, and a failed write throws; Android returns
				// false when the write fails.
				return true;
			}
			/// <summary>
			/// Apply writes the file at once, as Commit does; Android updates memory at once and
			/// writes to disk in the background.
			/// </summary>
			public void Apply() => Commit();
		}
	}
}
