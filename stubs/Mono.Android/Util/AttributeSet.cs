// Stand-in for Mono.Android's Android.Util: IAttributeSet (the attributes of one layout XML element),
// DisplayMetrics, TypedValue and Log.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Util
{
	public interface IAttributeSet : IJavaObject
	{
		string GetAttributeValue(string @namespace, string name);
		int GetAttributeResourceValue(string @namespace, string attribute, int defaultValue);
		int GetAttributeIntValue(string @namespace, string attribute, int defaultValue);
	}

	internal static class Xml
	{
		public const string AndroidNs = "http://schemas.android.com/apk/res/android";
		/// <summary>The number of a dimension such as "24dp" or "1.5".</summary>
		public static float Number(string v) => float.Parse(new string(v.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), System.Globalization.CultureInfo.InvariantCulture);
	}

	internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly XElement element; readonly Resources resources;
		public XmlAttributeSet(XElement element, Resources resources) { this.element = element; this.resources = resources; }
		public string GetAttributeValue(string @namespace, string name) =>
			(string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == name && (@namespace == null || a.Name.NamespaceName == @namespace || a.Name.NamespaceName == ""));
		public int GetAttributeIntValue(string @namespace, string attribute, int defaultValue) =>
			GetAttributeValue(@namespace, attribute) is { } v && int.TryParse(v, out var i) ? i : defaultValue;
		public int GetAttributeResourceValue(string @namespace, string attribute, int defaultValue) =>
			GetAttributeValue(@namespace, attribute) is { } v && v.StartsWith("@") ? resources.Identifier(v) : defaultValue;
	}

	/// <summary>The host's screen: 1080 x 1920 pixels at density 1.</summary>
	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; } = 1f;
		public float ScaledDensity { get; } = 1f;
		public int WidthPixels { get; } = 1080;
		public int HeightPixels { get; } = 1920;
		public float Xdpi { get; } = 160f;
		public float Ydpi { get; } = 160f;
		public int DensityDpi => (int)(Density * 160);
	}

	public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

	/// <summary>The device log (logcat): lines go to the host's standard error, so the screen printout stays apart.</summary>
	public static class Log
	{
		public static int WriteLine(LogPriority priority, string tag, string msg)
		{
			var line = $"{"VDIWEA"[(int)priority - 2]}/{tag}: {msg}";
			Console.Error.WriteLine(line);
			// The count is the characters of the whole printed line, prefix included. On Android
			// it is the bytes written to the log.
			return line.Length;
		}
		public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);
		public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);
		public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);
		public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	public class TypedValue : Java.Lang.Object
	{
		public const int ComplexUnitDip = 1;
		public int Data { get; set; }
		public int ResourceId { get; set; }
		/// <summary>The value's data as a float.</summary>
		public float Float => BitConverter.Int32BitsToSingle(Data);
		/// <summary>A dimension in the unit given, in pixels of the display.</summary>
		public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
		{
			ComplexUnitType.Px => value,
			ComplexUnitType.Dip => value * metrics.Density,
			ComplexUnitType.Sp => value * metrics.ScaledDensity,
			ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
			ComplexUnitType.In => value * metrics.Xdpi,
			ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
			_ => 0
		};
	}
}
