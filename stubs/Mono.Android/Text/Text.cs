// Stand-in for Mono.Android's Android.Text: spanned and editable text held in memory, text watchers,
// and the Html parser reduced to tag stripping (Android renders the styles; nothing is drawn here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.Text
{
	public interface ISpanned : ICharSequence
	{
		Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
		int GetSpanStart(Java.Lang.Object tag);
		int GetSpanEnd(Java.Lang.Object tag);
		SpanTypes GetSpanFlags(Java.Lang.Object tag);
		ICharSequence SubSequenceFormatted(int start, int end);
	}
	public interface ISpannable : ISpanned
	{
		void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
		void RemoveSpan(Java.Lang.Object what);
	}
	public interface IEditable : ISpannable
	{
		IEditable Append(ICharSequence text);
		IEditable Replace(int st, int en, ICharSequence text);
		void Clear();
	}
	[Flags] public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18, Mark = 17 }

	public interface ITextWatcher : IJavaObject
	{
		void BeforeTextChanged(ICharSequence s, int start, int count, int after);
		void OnTextChanged(ICharSequence s, int start, int before, int count);
		void AfterTextChanged(IEditable s);
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(ICharSequence text, int start, int before, int after) { Text = text?.ToString(); Start = start; BeforeCount = before; AfterCount = after; }
		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}
	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
		public IEditable Editable { get; }
	}

	/// <summary>Text with spans: each span is a marker object over a character range.</summary>
	public class SpannableStringBuilder : Java.Lang.Object, IEditable, IEnumerable<char>
	{
		protected System.Text.StringBuilder text;
		protected readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new();
		public SpannableStringBuilder() : this("") { }
		public SpannableStringBuilder(string text) { this.text = new System.Text.StringBuilder(text ?? ""); }
		public SpannableStringBuilder(ICharSequence text) : this(text?.ToString())
		{
			if (text is ISpanned s) foreach (var o in s.GetSpans(0, s.Length(), null)) spans.Add((o, s.GetSpanStart(o), s.GetSpanEnd(o), s.GetSpanFlags(o)));
		}
		public int Length() => text.Length;
		public override string ToString() => text.ToString();
		public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) =>
			spans.Where(s => s.start <= end && s.end >= start && (type == null || type.IsInstance(s.what))).Select(s => s.what).ToArray();
		public int GetSpanStart(Java.Lang.Object tag) => spans.FirstOrDefault(s => ReferenceEquals(s.what, tag)) is var s && s.what != null ? s.start : -1;
		public int GetSpanEnd(Java.Lang.Object tag) => spans.FirstOrDefault(s => ReferenceEquals(s.what, tag)) is var s && s.what != null ? s.end : -1;
		public SpanTypes GetSpanFlags(Java.Lang.Object tag) => spans.FirstOrDefault(s => ReferenceEquals(s.what, tag)).flags;
		public char CharAt(int index) => text[index];
		public ICharSequence SubSequenceFormatted(int start, int end)
		{
			var r = new SpannableStringBuilder(text.ToString(start, end - start));
			foreach (var s in spans.Where(s => s.start < end && s.end > start || s.start == s.end && s.start >= start && s.start <= end))
				r.spans.Add((s.what, System.Math.Max(s.start, start) - start, System.Math.Min(s.end, end) - start, s.flags));
			return r;
		}
		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
			RemoveSpan(what); spans.Add((what, start, end, flags));
		}
		public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => ReferenceEquals(s.what, what));
		public IEditable Append(ICharSequence t) => Replace(text.Length, text.Length, t);
		public IEditable Replace(int st, int en, ICharSequence t)
		{
			var add = t?.ToString() ?? ""; int delta = add.Length - (en - st);
			text.Remove(st, en - st).Insert(st, add);
			for (int i = 0; i < spans.Count; i++)
			{
				var s = spans[i];
				spans[i] = (s.what, s.start >= en ? s.start + delta : System.Math.Min(s.start, st + add.Length), s.end >= en ? s.end + delta : System.Math.Min(s.end, st + add.Length), s.flags);
			}
			if (t is ISpanned sp) foreach (var o in sp.GetSpans(0, sp.Length(), null)) spans.Add((o, sp.GetSpanStart(o) + st, sp.GetSpanEnd(o) + st, sp.GetSpanFlags(o)));
			return this;
		}
		public void Clear() { text.Clear(); spans.Clear(); }
		public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class SpannableString : SpannableStringBuilder
	{
		public SpannableString(string text) : base(text) { }
		public SpannableString(ICharSequence text) : base(text) { }
	}

	public static class Html
	{
		/// <summary>Parses the markup into its text; the tag handler sees each unknown tag open and close at its place.</summary>
		public static ISpanned FromHtml(string source, FromHtmlOptions flags, IImageGetter imageGetter, ITagHandler tagHandler)
		{
			var output = new SpannableStringBuilder();
			foreach (Match m in Regex.Matches(source ?? "", @"<(/?)([a-zA-Z0-9]+)[^>]*?(/?)>|([^<]+)"))
			{
				if (m.Groups[4].Success) { output.Append(new Java.Lang.String(System.Net.WebUtility.HtmlDecode(m.Groups[4].Value))); continue; }
				var tag = m.Groups[2].Value.ToLowerInvariant(); bool closing = m.Groups[1].Value == "/";
				if (tag is "br") output.Append(new Java.Lang.String("\n"));
				else if (tag is "p" or "div" && closing) output.Append(new Java.Lang.String("\n\n"));
				else if (tag is not ("b" or "i" or "u" or "strong" or "em" or "p" or "div" or "span" or "a" or "html" or "body" or "font" or "small" or "big" or "sub" or "sup"))
					tagHandler?.HandleTag(!closing, tag, output, null);
			}
			return output;
		}
		public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source, flags, null, null);
		public interface IImageGetter : IJavaObject { }
		public interface ITagHandler : IJavaObject { void HandleTag(bool opening, string tag, IEditable output, Org.Xml.Sax.IXMLReader xmlReader); }
	}
	public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

	public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, DatetimeVariationTime = 32, TextVariationPhonetic = 192 }
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object { }
	public abstract class MetricAffectingSpan : CharacterStyle
	{
		public abstract void UpdateMeasureState(TextPaint textPaint);
		public virtual void UpdateDrawState(TextPaint tp) { }
	}
	public abstract class ClickableSpan : CharacterStyle
	{
		public abstract void OnClick(View widget);
		public virtual void UpdateDrawState(TextPaint ds) { }
	}
	public class UnderlineSpan : CharacterStyle { }
	public class StyleSpan : MetricAffectingSpan
	{
		public StyleSpan(Android.Graphics.TypefaceStyle style) { Style = style; }
		public Android.Graphics.TypefaceStyle Style { get; }
		public override void UpdateMeasureState(TextPaint textPaint) { }
	}
	public class URLSpan : ClickableSpan
	{
		public URLSpan(string url) { URL = url; }
		public string URL { get; }
		public override void OnClick(View widget) => widget.Context.StartActivity(new Content.Intent(Content.Intent.ActionView, Net.Uri.Parse(URL)));
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod : IJavaObject { }
	public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public virtual bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e) => false;
	}
	public class LinkMovementMethod : BaseMovementMethod
	{
		public static IMovementMethod Instance { get; } = new LinkMovementMethod();
		/// <summary>A tap that ends on a clickable span runs it.</summary>
		public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
		{
			if (e.Action != MotionEventActions.Up) return false;
			var link = buffer.GetSpans(0, buffer.Length(), Java.Lang.Class.FromType(typeof(Style.ClickableSpan)));
			if (link.Length == 0) return false;
			((Style.ClickableSpan)link[0]).OnClick(widget);
			return true;
		}
	}
}

namespace Org.Xml.Sax
{
	public interface IXMLReader : Android.Runtime.IJavaObject { }
}

namespace Android.Text
{
	public class TextPaint : Android.Graphics.Paint { }
}

namespace Android.Text
{
	/// <summary>Lays text out in lines split at line breaks, each glyph half the text size wide (nothing is drawn).</summary>
	public class Layout : Java.Lang.Object
	{
		readonly string[] lines; readonly float lineHeight, glyphWidth;
		internal Layout(string text, float textSize) { lines = (text ?? "").Split('\n'); lineHeight = textSize * 1.2f; glyphWidth = textSize / 2; }
		public int LineCount => lines.Length;
		public int GetLineForVertical(int vertical) => System.Math.Clamp((int)(vertical / lineHeight), 0, lines.Length - 1);
		public int GetOffsetForHorizontal(int line, float horiz)
		{
			int start = 0; for (int i = 0; i < line; i++) start += lines[i].Length + 1;
			return start + System.Math.Clamp((int)System.Math.Round(horiz / glyphWidth), 0, lines[line].Length);
		}
	}
}
