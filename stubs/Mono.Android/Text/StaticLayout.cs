// Stand-in for Mono.Android's Android.Text.StaticLayout and TextUtils.TruncateAt: text laid out in lines of a
// width (glyphs half the text size wide), at most a number of lines, the last ellipsized (nothing is drawn).
using System.Collections.Generic;
using System.Linq;

namespace Android.Text
{
	public static class TextUtils
	{
		public enum TruncateAt { Start, Middle, End, Marquee }
	}

	public class StaticLayout : Layout
	{
		/// <summary>
		/// Alignment, line spacing and padding are ignored in this stub, unlike Android.
		/// </summary>
		public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
			: this(source, paint, width, 0, int.MaxValue, null) { }

		StaticLayout(string source, TextPaint paint, int width, int indents, int maxLines, TextUtils.TruncateAt? ellipsize)
			: base(Wrap(source, paint, width - indents, maxLines, ellipsize), paint?.TextSize ?? 12) { }

		public void Draw(Android.Graphics.Canvas canvas) { }

		/// <summary>
		/// Lines break after a fixed number of characters, even in mid-word. Android breaks at word
		/// boundaries measured with the paint.
		/// </summary>
		static string Wrap(string text, TextPaint paint, int width, int maxLines, TextUtils.TruncateAt? ellipsize)
		{
			var perLine = System.Math.Max(1, (int)(width / ((paint?.TextSize ?? 12) / 2)));
			var lines = new List<string>();
			foreach (var paragraph in (text ?? "").Split('\n'))
				for (var i = 0; i == 0 || i < paragraph.Length; i += perLine)
					lines.Add(paragraph.Substring(i, System.Math.Min(perLine, System.Math.Max(0, paragraph.Length - i))));
			if (lines.Count > maxLines)
			{
				lines = lines.Take(System.Math.Max(0, maxLines)).ToList();
				if (ellipsize == TextUtils.TruncateAt.End && lines.Count > 0)
					lines[^1] = lines[^1].Substring(0, System.Math.Max(0, lines[^1].Length - 1)) + "…";
			}
			return string.Join("\n", lines);
		}

		public sealed class Builder
		{
			readonly string source; readonly TextPaint paint; readonly int width;
			int indents, maxLines = int.MaxValue; TextUtils.TruncateAt? ellipsize;
			Builder(string source, TextPaint paint, int width) { this.source = source; this.paint = paint; this.width = width; }
			public static Builder Obtain(string source, int start, int end, TextPaint paint, int width) => new(source?.Substring(start, end - start), paint, width);
			public Builder SetIndents(int[] leftIndents, int[] rightIndents) { indents = (leftIndents?.FirstOrDefault() ?? 0) + (rightIndents?.FirstOrDefault() ?? 0); return this; }
			public Builder SetEllipsize(TextUtils.TruncateAt where) { ellipsize = where; return this; }
			public Builder SetMaxLines(int lines) { maxLines = lines; return this; }
			public StaticLayout Build() => new(source, paint, width, indents, maxLines, ellipsize);
		}
	}
}
