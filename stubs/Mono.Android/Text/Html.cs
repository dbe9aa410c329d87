// Stand-in for Mono.Android's Android.Text.Html: turns HTML into styled text (spans) in memory. Known tags become
// spans or line breaks; any other tag (html and body too) goes to the caller's tag handler with the output and the reader, as on Android.
using System.Text;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text.Style;
using Org.Xml.Sax;

namespace Android.Text
{
	public static class Html
	{
		public const int FromHtmlModeLegacy = 0, FromHtmlSeparatorLineBreakParagraph = 1, FromHtmlModeCompact = 63;
		public interface ITagHandler : IJavaObject { void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader); }
		public interface IImageGetter : IJavaObject { Drawable GetDrawable(string source); }

		public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlModeLegacy, null, null);
		public static ISpanned FromHtml(string source, int flags) => FromHtml(source, flags, null, null);
		public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source, (int)flags, null, null);
		/// <summary>
		/// The imageGetter argument is ignored in this stub. Android asks it for a drawable for
		/// each img tag; here img is an unknown tag and goes to the tag handler.
		/// </summary>
		public static ISpanned FromHtml(string source, int flags, IImageGetter imageGetter, ITagHandler tagHandler)
		{
			var reader = new HtmlReader();
			var converter = new Converter(reader, flags, tagHandler);
			reader.ContentHandler = converter;
			reader.Parse(source);
			return converter.Output;
		}

		sealed class Mark : Java.Lang.Object { public readonly string Tag; public readonly Java.Lang.Object[] Spans; public Mark(string tag, params Java.Lang.Object[] spans) { Tag = tag; Spans = spans; } }

		sealed class Converter : Java.Lang.Object, IContentHandler
		{
			readonly IXMLReader reader; readonly int flags; readonly ITagHandler handler;
			public readonly SpannableStringBuilder Output = new();
			public Converter(IXMLReader reader, int flags, ITagHandler handler) { this.reader = reader; this.flags = flags; this.handler = handler; }

			int ParagraphLines => (flags & FromHtmlSeparatorLineBreakParagraph) != 0 ? 1 : 2;

			void NewLines(int count)
			{
				int len = Output.Length(); if (len == 0) return;
				int have = 0; while (have < len && Output.CharAt(len - 1 - have) == '\n') have++;
				for (; have < count; have++) Output.Append("\n");
			}

			void Open(string tag, params Java.Lang.Object[] spans) => Output.SetSpan(new Mark(tag, spans), Output.Length(), Output.Length(), SpanTypes.MarkMark);

			void Close(string tag)
			{
				var marks = Output.GetSpans(0, Output.Length(), Java.Lang.Class.FromType(typeof(Mark)));
				for (int i = marks.Length - 1; i >= 0; i--)
				{
					var mark = (Mark)marks[i];
					if (mark.Tag != tag || Output.GetSpanFlags(mark) != SpanTypes.MarkMark) continue;
					int start = Output.GetSpanStart(mark), end = Output.Length();
					Output.SetSpan(mark, start, start, SpanTypes.ExclusiveExclusive);
					if (start != end) foreach (var span in mark.Spans) Output.SetSpan(span, start, end, SpanTypes.ExclusiveExclusive);
					return;
				}
			}

			public void StartElement(string uri, string localName, string qName, IAttributes atts)
			{
				switch (localName)
				{
					case "br": Output.Append("\n"); break;
					case "p": NewLines(ParagraphLines); break;
					case "div": case "ul": case "ol": case "li": NewLines(1); break;
					case "b": case "strong": Open(localName, new StyleSpan(TypefaceStyle.Bold)); break;
					case "i": case "em": case "cite": case "dfn": Open(localName, new StyleSpan(TypefaceStyle.Italic)); break;
					case "u": case "ins": Open(localName, new UnderlineSpan()); break;
					case "a": Open(localName, new URLSpan(atts?.GetValue("href"))); break;
					case "h1": case "h2": case "h3": case "h4": case "h5": case "h6":
						NewLines(ParagraphLines); Open(localName, new RelativeSizeSpan(new[] { 1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1f }[localName[1] - '1']), new StyleSpan(TypefaceStyle.Bold)); break;
					// span and font leave the text unstyled here. Android reads their color (and
					// font's face) attributes.
					case "span": case "font": break;
					// Tags Android styles itself, such as big, small, sub, sup, tt, blockquote,
					// del, s and strike, land here and go to the tag handler in this stub.
					default: handler?.HandleTag(true, localName, Output, reader); break;
				}
			}

			public void EndElement(string uri, string localName, string qName)
			{
				switch (localName)
				{
					case "br": break;
					case "p": NewLines(ParagraphLines); break;
					case "div": case "ul": case "ol": case "li": NewLines(1); break;
					case "b": case "strong": case "i": case "em": case "cite": case "dfn": case "u": case "ins": case "a": Close(localName); break;
					case "h1": case "h2": case "h3": case "h4": case "h5": case "h6": Close(localName); NewLines(ParagraphLines); break;
					case "span": case "font": break;
					default: handler?.HandleTag(false, localName, Output, reader); break;
				}
			}

			/// <summary>Runs of white space become one space, and none follows a space or a line start.</summary>
			public void Characters(char[] ch, int start, int length)
			{
				var sb = new StringBuilder();
				for (int i = start; i < start + length; i++)
				{
					char c = ch[i];
					if (c == ' ' || c == '\n' || c == '\t' || c == '\r')
					{
						char prev = sb.Length > 0 ? sb[sb.Length - 1] : Output.Length() > 0 ? Output.CharAt(Output.Length() - 1) : '\n';
						if (prev != ' ' && prev != '\n') sb.Append(' ');
					}
					else sb.Append(c);
				}
				Output.Append(sb.ToString());
			}

			public void EndDocument() { }
			public void EndPrefixMapping(string prefix) { }
			public void IgnorableWhitespace(char[] ch, int start, int length) { }
			public void ProcessingInstruction(string target, string data) { }
			public void SetDocumentLocator(ILocator locator) { }
			public void SkippedEntity(string name) { }
			public void StartDocument() { }
			public void StartPrefixMapping(string prefix, string uri) { }
		}
	}

	/// <summary>The selection of a spannable text (kept on the text, as on Android).</summary>
	public static class Selection
	{
		sealed class Point : Java.Lang.Object { }
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ISpannable, Point[]> points = new();
		public static void SetSelection(ISpannable text, int start, int stop)
		{
			var p = points.GetValue(text, _ => new[] { new Point(), new Point() });
			text.SetSpan(p[0], start, start, SpanTypes.PointPoint); text.SetSpan(p[1], stop, stop, SpanTypes.PointPoint);
		}
		public static void RemoveSelection(ISpannable text)
		{
			// Only a SpannableStringBuilder loses its selection here. Android removes the
			// selection spans from any spannable.
			if (points.TryGetValue(text, out var p) && text is SpannableStringBuilder b) { b.RemoveSpan(p[0]); b.RemoveSpan(p[1]); }
		}
		public static int GetSelectionStart(ISpanned text) => text is ISpannable s && points.TryGetValue(s, out var p) ? text.GetSpanStart(p[0]) : -1;
		public static int GetSelectionEnd(ISpanned text) => text is ISpannable s && points.TryGetValue(s, out var p) ? text.GetSpanEnd(p[1]) : -1;
	}
}
