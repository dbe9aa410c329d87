// Stand-in for Mono.Android's Android.Content.Res (Resources, TypedArray, ColorStateList): R ids are the
// app's Resource.* constants, found by reflection; layouts, values and inset/layer-list drawables come from the Resources/ folder
// next to the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Path = System.IO.Path;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	[Register("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Host = new();
		Resources() { }
		internal Resources(Resources source, Configuration configuration) { source.Load(); byId = source.byId; byName = source.byName; values = source.values; android = source.android; Configuration = configuration; }
		Dictionary<int, (string type, string name)> byId;
		Dictionary<(string, string), int> byName;
		readonly Dictionary<(string, string), int> android = new();
		static readonly HashSet<Assembly> scanned = new();
		Dictionary<(string, string), string> values;
		int nextDynamicId = 0x7f0f0000;

		public static Resources System => Host;
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
		public Configuration Configuration { get; internal set; } = new Configuration();
		/// <summary>A string of the app's Resources/values; the font resources have no values, so their entry name stands.</summary>
		public string GetString(int id) { try { return Value("string", id); } catch (NotFoundException) { return GetResourceEntryName(id); } }
		/// <summary>A font of the app's font resources, one instance per id as Android caches it; its family is the entry name.</summary>
		public Typeface GetFont(int id) { lock (fonts) return fonts.TryGetValue(id, out var f) ? f : fonts[id] = Typeface.Create(GetResourceEntryName(id), TypefaceStyle.Normal); }
		readonly Dictionary<int, Typeface> fonts = new();

		/// <summary>Reads the R classes of the assemblies loaded so far; assemblies loaded later are read on a later call.</summary>
		void Load() { lock (scanned) LoadNew(); }
		void LoadNew()
		{
			var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
			if (byId != null && assemblies.Count == scanned.Count) return;
			bool first = byId == null;
			byId ??= new(); byName ??= new();
			var fresh = assemblies.Where(a => scanned.Add(a)).ToList();
			foreach (var r in fresh.SelectMany(SafeTypes).Where(t => t.Name == "Resource" && t.IsClass && !t.IsNested && t.GetNestedType("Layout") != null))
				foreach (var kind in r.GetNestedTypes())
					foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
					{
						var type = kind.Name.ToLowerInvariant() switch { "attribute" => "attr", "dimension" => "dimen", "boolean" => "bool", var k => k };
						var id = (int)f.GetValue(null);
						byId.TryAdd(id, (type, f.Name)); byName.TryAdd((type, f.Name), id);
					}
			if (!first) return;
			// The framework's own ids (android.R), by their names in lower case as aapt writes them.
			foreach (var kind in typeof(Android.Resource).GetNestedTypes())
				foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					var name = string.Concat(f.Name.Select((c, i) => char.IsUpper(c) ? (i > 0 ? "_" : "") + char.ToLowerInvariant(c) : c.ToString()));
					var type = kind.Name.ToLowerInvariant() == "attribute" ? "attr" : kind.Name.ToLowerInvariant();
					var id = (int)f.GetValue(null);
					byId.TryAdd(id, (type, name)); android[(type, name)] = id;
				}
		}
		static IEnumerable<Type> SafeTypes(Assembly a) { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } }

		internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");
		internal string FindFile(string type, string name)
		{
			var p = Path.Combine(Folder, type, name + ".xml");
			return File.Exists(p) ? p : null;
		}

		public string GetResourceEntryName(int resid) { Load(); return byId.TryGetValue(resid, out var e) ? e.name : throw new NotFoundException($"Resource ID #0x{resid:x}"); }

		/// <summary>The id that "@type/name" (or "@+id/name") names; an id that R lacks gets a new one, as aapt would give it.</summary>
		internal int Identifier(string reference)
		{
			Load();
			var s = reference.TrimStart('@').Replace("+", "");
			var i = s.IndexOf('/'); if (i < 0) return 0;
			var key = (s.Substring(0, i), s.Substring(i + 1).Replace('.', '_'));
			if (key.Item1.StartsWith("android:")) return android.TryGetValue((key.Item1.Substring(8), key.Item2), out var a) ? a : 0;
			if (key.Item1.Contains(':')) key.Item1 = key.Item1.Substring(key.Item1.IndexOf(':') + 1);
			lock (byName)
			{
				if (byName.TryGetValue(key, out var id)) return id;
				byName[key] = id = nextDynamicId++; byId[id] = key; return id;
			}
		}

		/// <summary>The id of a named resource of this app; another package's resources are not here (0).</summary>
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			if (defPackage == "android") return 0;
			Load();
			return byName.TryGetValue((defType, name), out var id) ? id : 0;
		}

		/// <summary>A value of the app's Resources/values/*.xml (dimen...), by its R id.</summary>
		string Value(string type, int id)
		{
			var name = GetResourceEntryName(id);
			if (values == null)
			{
				values = new();
				var dir = Path.Combine(Folder, "values");
				if (Directory.Exists(dir))
					foreach (var f in Directory.GetFiles(dir, "*.xml"))
						foreach (var e in XDocument.Load(f).Root.Elements()) values[(e.Name.LocalName, (string)e.Attribute("name"))] = e.Value;
			}
			return values.TryGetValue((type, name), out var v) ? v : throw new NotFoundException($"{type} resource ID #0x{id:x}");
		}

		/// <summary>Drawing does nothing here, so every drawable is a blank placeholder that keeps its id; an inset or layer-list
		/// file of the app's Resources/drawable gives those around placeholders, each layer with its id.</summary>
		public Drawable GetDrawable(int id, Theme theme) =>
			FindFile("drawable", GetResourceEntryName(id)) is { } file ? Drawable(XDocument.Load(file).Root, id) : new ResourceDrawable(id);
		Drawable Drawable(XElement e, int id)
		{
			var items = e.Elements("item").ToList();
			var layers = e.Name.LocalName == "layer-list" ? new LayerDrawable(items.Select(_ => (Drawable)new ResourceDrawable(id)).ToArray()) : null;
			for (var i = 0; layers != null && i < items.Count; i++)
				if ((string)items[i].Attribute(XName.Get("id", "http://schemas.android.com/apk/res/android")) is { } name) layers.SetId(i, Identifier(name));
			return e.Name.LocalName == "inset" ? new InsetDrawable(Drawable(e.Elements().First(), id), 0) : layers ?? (Drawable)new ResourceDrawable(id);
		}
		/// <summary>A colour: android.R's black, white and transparent, else the app's Resources/values colour ("#rgb" forms, or "@color/other").</summary>
		public int GetColor(int id, Theme theme)
		{
			switch (id) { case Android.Resource.Color.Black: return Color.Black; case Android.Resource.Color.White: return Color.White; case Android.Resource.Color.Transparent: return Color.Transparent; }
			var v = Value("color", id);
			return v.StartsWith("@") ? GetColor(Identifier(v), theme) : Color.ParseColor(v);
		}
		public float GetDimension(int id) => Xml.Number(Value("dimen", id)) * DisplayMetrics.Density;
		public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));
		public int GetInteger(int id) => int.Parse(Value("integer", id), global::System.Globalization.CultureInfo.InvariantCulture);

		/// <summary>The app theme's attributes: this host reads no styles, so no attribute resolves.</summary>
		public class Theme : Java.Lang.Object
		{
			public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;
		}

		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException(string message) : base(message) { }
		}

		/// <summary>"package:type/entry" of an id: android's own ids in the android package, the app's in its package.</summary>
		public string GetResourceName(int resid)
		{
			Load();
			if (!byId.TryGetValue(resid, out var e)) throw new NotFoundException($"Resource ID #0x{resid:x}");
			var package = android.TryGetValue((e.type, e.name), out var androidId) && androidId == resid ? "android" : Android.App.Application.Context?.PackageName;
			return $"{package}:{e.type}/{e.name}";
		}
		/// <summary>A value resource (a float &lt;item&gt; or a dimen of Resources/values) into outValue, its data as a float.</summary>
		public void GetValue(int id, TypedValue outValue, bool resolveRefs)
		{
			Load();
			var type = byId.TryGetValue(id, out var e) ? e.type : throw new NotFoundException($"Resource ID #0x{id:x}");
			string v;
			try { v = Value(type, id); } catch (NotFoundException) { v = Value("item", id); }
			outValue.ResourceId = id;
			outValue.Data = BitConverter.SingleToInt32Bits(Xml.Number(v));
		}
		/// <summary>A colour resource as a state list: the app's colour values hold one colour, so it answers every state.</summary>
		public ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(new Color(GetColor(id, null)));
	}

	/// <summary>Colours by view state: a list made from one colour answers it for every state.</summary>
	public class ColorStateList : Java.Lang.Object
	{
		readonly int[][] states; readonly int[] colors;
		public ColorStateList(int[][] states, int[] colors) { this.states = states; this.colors = colors; }
		public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new int[] { color });
		public int DefaultColor => colors.Length > 0 ? colors[^1] : 0;
		/// <summary>The colour of the first state set that the given states satisfy (negative ids: must be absent).</summary>
		public int GetColorForState(int[] stateSet, int defaultColor)
		{
			for (int i = 0; i < states.Length; i++)
				if (System.Array.TrueForAll(states[i], s => s > 0 ? System.Array.IndexOf(stateSet ?? new int[0], s) >= 0 : System.Array.IndexOf(stateSet ?? new int[0], -s) < 0)) return colors[i];
			return defaultColor;
		}
	}

	public sealed class ResourceDrawable : Drawable
	{
		public ResourceDrawable(int id) { ResourceId = id; }
		public int ResourceId { get; }
	}
}

namespace Android.Content.Res
{
	public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }
	[System.Flags] public enum UiMode { TypeNormal = 1, NightUndefined = 0, NightNo = 16, NightYes = 32, NightMask = 48 }

	/// <summary>The device configuration the resources are chosen for: light mode, the default locale, left to right.</summary>
	public class Configuration : Java.Lang.Object
	{
		public Configuration() { }
		public UiMode UiMode { get; set; } = UiMode.TypeNormal | UiMode.NightNo;
		/// <summary>The host's screen is 1080 x 1920: portrait.</summary>
		public Orientation Orientation { get; set; } = Orientation.Portrait;
		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
		public Android.OS.LocaleList Locales { get; set; } = Android.OS.LocaleList.Default;
		public void SetLocale(Java.Util.Locale locale) { Locale = locale; Locales = new Android.OS.LocaleList(locale); }
		public Android.Views.LayoutDirection LayoutDirection { get; private set; }
		public void SetLayoutDirection(Java.Util.Locale locale) => LayoutDirection = locale.IsRightToLeft ? Android.Views.LayoutDirection.Rtl : Android.Views.LayoutDirection.Ltr;
	}

	/// <summary>The values that a layout element gives for the attributes of a styleable, by index.</summary>
	public class TypedArray : Java.Lang.Object
	{
		readonly string[] values; readonly Resources res;
		internal TypedArray(IAttributeSet set, int[] attrs, Resources res)
		{
			this.res = res;
			values = new string[attrs?.Length ?? 0];
			for (int i = 0; i < values.Length; i++)
			{
				string name = null;
				try { name = res.GetResourceEntryName(attrs[i]); } catch (Resources.NotFoundException) { }
				values[i] = name == null ? null : set?.GetAttributeValue(null, name);
			}
		}
		string Raw(int index) => index >= 0 && index < values.Length ? values[index] : null;
		public int GetInt(int index, int defValue) => Raw(index) is { } v && int.TryParse(v, out var i) ? i : defValue;
		public float GetDimension(int index, float defValue) => Raw(index) is { } v ? Xml.Number(v) : defValue;
		public int GetDimensionPixelSize(int index, int defValue) => Raw(index) is { } v ? (int)Math.Round(Xml.Number(v)) : defValue;
		public int GetDimensionPixelOffset(int index, int defValue) => Raw(index) is { } v ? (int)Xml.Number(v) : defValue;
		public bool GetBoolean(int index, bool defValue) => Raw(index) is { } v && bool.TryParse(v, out var b) ? b : defValue;
		public int GetInteger(int index, int defValue) => GetInt(index, defValue);
		public string GetString(int index) => Raw(index);
		public string GetText(int index) => Raw(index);
		public Java.Lang.ICharSequence GetTextFormatted(int index) => Raw(index) is { } v ? new Java.Lang.String(v) : null;
		/// <summary>The id of a "@type/name" value; 0 when the attribute is absent or not a reference.</summary>
		public int GetResourceId(int index, int defValue) => Raw(index) is { } v && v.StartsWith("@") ? res.Identifier(v) : defValue;
		/// <summary>A "#rrggbb" or "#aarrggbb" value.</summary>
		public Color GetColor(int index, int defValue) => Raw(index) is { } v && v.StartsWith("#") ? Color.ParseColor(v) : new Color(defValue);
		public void Recycle() { }
	}
}
