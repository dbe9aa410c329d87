// Stand-in for Mono.Android's Org.Xml.Sax (the SAX interfaces Android's Html parser drives) and a small
// in-memory HTML reader that feeds them.
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Org.Xml.Sax
{
	public interface IAttributes : IJavaObject
	{
		int Length { get; }
		string GetValue(string qName);
		string GetQName(int index);
		string GetValue(int index);
	}

	public interface ILocator : IJavaObject { int LineNumber { get; } int ColumnNumber { get; } }

	public interface IContentHandler : IJavaObject
	{
		void Characters(char[] ch, int start, int length);
		void EndDocument();
		void EndElement(string uri, string localName, string qName);
		void EndPrefixMapping(string prefix);
		void IgnorableWhitespace(char[] ch, int start, int length);
		void ProcessingInstruction(string target, string data);
		void SetDocumentLocator(ILocator locator);
		void SkippedEntity(string name);
		void StartDocument();
		void StartElement(string uri, string localName, string qName, IAttributes atts);
		void StartPrefixMapping(string prefix, string uri);
	}

	public interface IXMLReader : IJavaObject
	{
		IContentHandler ContentHandler { get; set; }
		void Parse(string source);
	}

	/// <summary>Attributes of one element, in document order.</summary>
	public sealed class Attributes : Java.Lang.Object, IAttributes
	{
		readonly List<KeyValuePair<string, string>> items = new();
		public void Add(string name, string value) => items.Add(new(name, value));
		public int Length => items.Count;
		public string GetValue(string qName) => items.Find(i => i.Key == qName).Value;
		public string GetQName(int index) => items[index].Key;
		public string GetValue(int index) => items[index].Value;
	}

	/// <summary>Reads HTML leniently (as TagSoup does for Android's Html): wrapped in html and body, tag names lower-cased, entities decoded,
	/// void elements closed at once; each event goes to the content handler set at that moment.</summary>
	public sealed class HtmlReader : Java.Lang.Object, IXMLReader
	{
		static readonly Regex Token = new(@"<!--.*?-->|<(/?)([A-Za-z][A-Za-z0-9]*)((?:[^>""']|""[^""]*""|'[^']*')*?)(/?)>|[^<]+|<", RegexOptions.Singleline | RegexOptions.Compiled);
		static readonly Regex Attribute = new(@"([A-Za-z_:][-A-Za-z0-9_:.]*)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?", RegexOptions.Compiled);
		static readonly HashSet<string> VoidTags = new() { "br", "img", "hr", "input", "meta", "link" };
		public IContentHandler ContentHandler { get; set; }

		public void Parse(string source)
		{
			// Like TagSoup, the document always comes inside html and body elements.
			source ??= "";
			if (!Regex.IsMatch(source, @"^\s*<html[\s>]", RegexOptions.IgnoreCase)) source = "<html><body>" + source + "</body></html>";
			ContentHandler.StartDocument();
			var open = new Stack<string>();
			foreach (Match m in Token.Matches(source))
			{
				if (m.Value.StartsWith("<!--")) continue;
				if (!m.Groups[2].Success) { var text = WebUtility.HtmlDecode(m.Value).ToCharArray(); ContentHandler.Characters(text, 0, text.Length); continue; }
				var name = m.Groups[2].Value.ToLowerInvariant();
				if (m.Groups[1].Value == "/")
				{
					if (!open.Contains(name)) continue;
					string top;
					do { top = open.Pop(); ContentHandler.EndElement("", top, top); } while (top != name);
					continue;
				}
				var atts = new Attributes();
				foreach (Match a in Attribute.Matches(m.Groups[3].Value))
					atts.Add(a.Groups[1].Value.ToLowerInvariant(), WebUtility.HtmlDecode(a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value));
				ContentHandler.StartElement("", name, name, atts);
				if (VoidTags.Contains(name) || m.Groups[4].Value == "/") ContentHandler.EndElement("", name, name);
				else open.Push(name);
			}
			while (open.Count > 0) { var top = open.Pop(); ContentHandler.EndElement("", top, top); }
			ContentHandler.EndDocument();
		}
	}
}
