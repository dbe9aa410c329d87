// Stand-in for Mono.Android's Android.Text: spanned and editable text held in memory, the text-change
// event arguments, span styles and a plain text layout (nothing is drawn).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
	public interface ISpanned : ICharSequence
	{
		char CharAt(int index);
		ICharSequence SubSequenceFormatted(int start, int end);
		Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
		int GetSpanStart(Java.Lang.Object tag);
		int GetSpanEnd(Java.Lang.Object tag);
		SpanTypes GetSpanFlags(Java.Lang.Object tag);
	}
	public interface ISpannable : ISpanned { void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags); }
	public interface IEditable : ISpannable { }
	public enum SpanTypes { InclusiveExclusive = 17, InclusiveInclusive = 18, ExclusiveExclusive = 33, ExclusiveInclusive = 34, MarkMark = 17, MarkPoint = 18, PointMark = 33, PointPoint = 34 }
	[Flags] public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, DatetimeVariationTime = 32, TextVariationPhonetic = 192,
		TextVariationPersonName = 96, TextFlagCapWords = 8192, TextFlagCapSentences = 16384, NumberFlagSigned = 4096, NumberFlagDecimal = 8192 }

	public interface IInputFilter : IJavaObject { ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend); }
	/// <summary>Keeps at most Max characters.</summary>
	public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		public InputFilterLengthFilter(int max) { Max = max; }
		public int Max { get; }
		public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			int keep = Max - ((dest?.Length() ?? 0) - (dend - dstart));
			if (keep >= end - start) return null;
			return new Java.Lang.String(keep <= 0 ? "" : source.ToString().Substring(start, keep));
		}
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
	public class SpannableStringBuilder : Java.Lang.Object, IEditable
	{
		string text;
		readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new();
		public SpannableStringBuilder() : this("") { }
		public SpannableStringBuilder(string text) { this.text = text ?? ""; }
		public int Length() => text.Length;
		public override string ToString() => text;
		public char CharAt(int index) => text[index];
		/// <summary>
		/// The copy carries no spans. Android's subsequence keeps the spans that fall inside the
		/// range.
		/// </summary>
		public ICharSequence SubSequenceFormatted(int start, int end) => new SpannableStringBuilder(text.Substring(start, end - start));
		/// <summary>Adds the text at the end, with its spans moved along.</summary>
		public SpannableStringBuilder Append(ICharSequence value)
		{
			// Spans already present never move or grow in this stub. Android widens a span whose
			// end is inclusive when text is appended at that end.
			int at = text.Length;
			text += value?.ToString();
			if (value is ISpanned s) foreach (var sp in s.GetSpans(0, s.Length(), null)) spans.Add((sp, s.GetSpanStart(sp) + at, s.GetSpanEnd(sp) + at, s.GetSpanFlags(sp)));
			return this;
		}
		public SpannableStringBuilder Append(string value) => Append(new Java.Lang.String(value));
		/// <summary>
		/// Spans that only touch the range at one end are returned here. Android leaves them out
		/// unless the span or the range is empty.
		/// </summary>
		public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) =>
			spans.Where(s => s.start <= end && s.end >= start && (type == null || type.IsInstance(s.what))).Select(s => s.what).ToArray();
		(Java.Lang.Object what, int start, int end, SpanTypes flags) Find(Java.Lang.Object tag) => spans.FirstOrDefault(s => ReferenceEquals(s.what, tag));
		public int GetSpanStart(Java.Lang.Object tag) => Find(tag).what != null ? Find(tag).start : -1;
		public int GetSpanEnd(Java.Lang.Object tag) => Find(tag).what != null ? Find(tag).end : -1;
		public SpanTypes GetSpanFlags(Java.Lang.Object tag) => Find(tag).flags;
		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			// Android throws a Java IndexOutOfBoundsException here, not a .NET
			// IndexOutOfRangeException.
			if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
			spans.RemoveAll(s => ReferenceEquals(s.what, what));
			spans.Add((what, start, end, flags));
		}
		public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => ReferenceEquals(s.what, what));
	}

	/// <summary>
	/// Here it derives from the builder, so its text can grow by Append. Android's SpannableString
	/// has fixed text.
	/// </summary>
	public class SpannableString : SpannableStringBuilder
	{
		public SpannableString(ICharSequence text) : base(text?.ToString()) { }
		public SpannableString(string text) : base(text) { }
	}

	/// <summary>Lays text out in lines split at line breaks, each glyph half the text size wide (nothing is drawn).</summary>
	public class Layout : Java.Lang.Object
	{
		public sealed class Alignment : Java.Lang.Object { Alignment() { } public static Alignment AlignNormal { get; } = new(); public static Alignment AlignCenter { get; } = new(); public static Alignment AlignOpposite { get; } = new(); }
		readonly string[] lines; readonly float lineHeight, glyphWidth;
		internal Layout(string text, float textSize) { lines = (text ?? "").Split('\n'); lineHeight = textSize * 1.2f; glyphWidth = textSize / 2; }
		public int GetLineForVertical(int vertical) => System.Math.Clamp((int)(vertical / lineHeight), 0, lines.Length - 1);
		public int GetOffsetForHorizontal(int line, float horiz)
		{
			int start = 0; for (int i = 0; i < line; i++) start += lines[i].Length + 1;
			return start + System.Math.Clamp((int)System.Math.Round(horiz / glyphWidth), 0, lines[line].Length);
		}
	}
}

namespace Android.Text
{
	public class TextPaint : Android.Graphics.Paint { }
}

namespace Android.Text.Method
{
	public interface IMovementMethod : IJavaObject { }
	public class BaseMovementMethod : Java.Lang.Object, IMovementMethod { public virtual bool OnTouchEvent(Android.Widget.TextView widget, ISpannable text, MotionEvent e) => false; }
	/// <summary>Makes links in the text clickable: a tap (down then up) on a clickable span runs its OnClick.</summary>
	public class LinkMovementMethod : BaseMovementMethod
	{
		public static IMovementMethod Instance { get; } = new LinkMovementMethod();
		public override bool OnTouchEvent(Android.Widget.TextView widget, ISpannable text, MotionEvent e)
		{
			if (e.Action != MotionEventActions.Up && e.Action != MotionEventActions.Down) return Touch.OnTouchEvent(widget, text, e);
			var layout = widget.Layout;
			int line = layout.GetLineForVertical((int)e.GetY() - widget.TotalPaddingTop + widget.ScrollY);
			int offset = layout.GetOffsetForHorizontal(line, e.GetX() - widget.TotalPaddingLeft + widget.ScrollX);
			var span = text.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(Android.Text.Style.ClickableSpan))).FirstOrDefault() as Android.Text.Style.ClickableSpan;
			if (span == null) return Touch.OnTouchEvent(widget, text, e);
			// Android also selects the link's range on a down event and clears the selection when
			// no link is hit. This stub never touches the selection.
			if (e.Action == MotionEventActions.Up) span.OnClick(widget);
			return true;
		}
	}
	/// <summary>Scrolling of text by touch: this host's text views never scroll their text, so nothing is handled.</summary>
	public static class Touch { public static bool OnTouchEvent(Android.Widget.TextView widget, ISpannable buffer, MotionEvent e) => false; }
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object
	{
		protected CharacterStyle() { } protected CharacterStyle(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>A distinct span with the same effect, so one style can mark several ranges of a text.</summary>
		public static CharacterStyle Wrap(CharacterStyle cs) => new Passthrough(cs);
		public virtual CharacterStyle Underlying => this;
		/// <summary>
		/// The wrapper is always a plain CharacterStyle, so a wrapped size span no longer counts as
		/// a MetricAffectingSpan. Android wraps such spans in a metric-affecting passthrough.
		/// </summary>
		sealed class Passthrough : CharacterStyle { readonly CharacterStyle style; public Passthrough(CharacterStyle style) { this.style = style; } public override CharacterStyle Underlying => style.Underlying; }
	}
	public abstract class MetricAffectingSpan : CharacterStyle
	{
		public abstract void UpdateMeasureState(TextPaint textPaint);
		/// <summary>
		/// This body is empty in this stub. Android's MetricAffectingSpan applies
		/// UpdateMeasureState here, so size spans also change the drawn text.
		/// </summary>
		public virtual void UpdateDrawState(TextPaint tp) { }
	}
	public class RelativeSizeSpan : MetricAffectingSpan { public RelativeSizeSpan(float proportion) { SizeChange = proportion; } public float SizeChange { get; } public override void UpdateMeasureState(TextPaint p) => p.TextSize *= SizeChange; }
	public class AbsoluteSizeSpan : MetricAffectingSpan { public AbsoluteSizeSpan(int size) { Size = size; } public int Size { get; } public override void UpdateMeasureState(TextPaint p) => p.TextSize = Dip ? Size * Android.App.Application.Context.Resources.DisplayMetrics.Density : Size; public AbsoluteSizeSpan(int size, bool dip) : this(size) { Dip = dip; } public bool Dip { get; } }
	public class ForegroundColorSpan : CharacterStyle { public ForegroundColorSpan(int color) { ForegroundColor = color; } public int ForegroundColor { get; } }
	public class UnderlineSpan : CharacterStyle { }
	public class StyleSpan : CharacterStyle
	{
		public StyleSpan(Android.Graphics.TypefaceStyle style) { Style = style; }
		public Android.Graphics.TypefaceStyle Style { get; }
	}
	public abstract class ClickableSpan : CharacterStyle { public abstract void OnClick(View widget); protected ClickableSpan() { } protected ClickableSpan(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { } }
	public class URLSpan : ClickableSpan
	{
		public URLSpan(string url) { URL = url; }
		public string URL { get; }
		public override void OnClick(View widget) => widget.Context.StartActivity(new Content.Intent(Content.Intent.ActionView, Net.Uri.Parse(URL)));
	}
}
