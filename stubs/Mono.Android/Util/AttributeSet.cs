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
		public int GetAttributeResourceValue(string @namespace, string attribute, int defaultValue) =>
			GetAttributeValue(@namespace, attribute) is { } v && v.StartsWith("@") ? resources.Identifier(v) : defaultValue;
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; } = 1f;
	}
}
