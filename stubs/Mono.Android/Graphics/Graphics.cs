// Stand-in for Mono.Android's Android.Graphics: colours, rectangles and paints as values; canvases and bitmaps
// draw nothing.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		int argb;
		public Color(int argb) { this.argb = argb; }
		public Color(int r, int g, int b) : this(r, g, b, 255) { }
		/// <summary>Alpha comes last, as in Mono.Android.</summary>
		public Color(int r, int g, int b, int a) { argb = unchecked((a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255)); }
		public static Color Transparent => new Color(0);
		public static Color Black => new Color(unchecked((int)0xFF000000));
		public static Color White => new Color(unchecked((int)0xFFFFFFFF));
		public static Color Red => new Color(unchecked((int)0xFFFF0000));
		public static Color Green => new Color(unchecked((int)0xFF00FF00));
		public static Color Blue => new Color(unchecked((int)0xFF0000FF));
		public static Color Gray => new Color(unchecked((int)0xFF888888));
		public byte A { get => (byte)(argb >> 24); set => argb = (argb & 0x00FFFFFF) | value << 24; }
		public byte R => (byte)(argb >> 16);
		public byte G => (byte)(argb >> 8);
		public byte B => (byte)argb;
		public int ToArgb() => argb;
		public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
		public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
		/// <summary>
		/// Android requires the leading # with 6 or 8 digits, or a colour name such as "red", and
		/// throws IllegalArgumentException otherwise. Here the # is optional, a name throws
		/// FormatException, and other lengths are read as plain hex, so "#FFF" gives 0x00000FFF.
		/// </summary>
		public static Color ParseColor(string s) => new Color(unchecked((int)Convert.ToUInt32(s.TrimStart('#').Length == 6 ? "FF" + s.TrimStart('#') : s.TrimStart('#'), 16)));
		public static implicit operator int(Color c) => c.argb;
		public override string ToString() => $"#{(uint)argb:X8}";
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public class ColorFilter : Java.Lang.Object { }
	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
		public Color Color { get; }
		public PorterDuff.Mode Mode { get; }
	}

	public class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;
		public Rect() { }
		public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
		public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public int Width() => Right - Left;
		public int Height() => Bottom - Top;
		public bool IsEmpty => Left >= Right || Top >= Bottom;
		public bool Contains(int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
		public int CenterX() => (Left + Right) >> 1;
		public int CenterY() => (Top + Bottom) >> 1;
	}

	public class RectF : Java.Lang.Object
	{
		public float Left, Top, Right, Bottom;
		public RectF() { }
		public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
		public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public float Width() => Right - Left;
		public float Height() => Bottom - Top;
		public bool IsEmpty => Left >= Right || Top >= Bottom;
		public bool Contains(float x, float y) => x >= Left && x < Right && y >= Top && y < Bottom;
		public float CenterX() => (Left + Right) / 2;
		public float CenterY() => (Top + Bottom) / 2;
	}

	/// <summary>A shape as the list of its moves and segments; the host draws nothing with it.</summary>
	public class Path : Java.Lang.Object
	{
		readonly System.Collections.Generic.List<(string op, float[] args)> ops = new();
		public Path() { }
		public enum FillType { Winding = 0, EvenOdd = 1, InverseWinding = 2, InverseEvenOdd = 3 }
		public enum Direction { Cw = 0, Ccw = 1 }
		public FillType GetFillType() => fill;
		public void SetFillType(FillType ft) => fill = ft;
		FillType fill;
		public bool IsEmpty => ops.Count == 0;
		void Add(string op, params float[] args) => ops.Add((op, args));
		public void MoveTo(float x, float y) => Add("M", x, y);
		public void LineTo(float x, float y) => Add("L", x, y);
		public void QuadTo(float x1, float y1, float x2, float y2) => Add("Q", x1, y1, x2, y2);
		public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3) => Add("C", x1, y1, x2, y2, x3, y3);
		public void ArcTo(RectF oval, float startAngle, float sweepAngle) => Add("A", oval.Left, oval.Top, oval.Right, oval.Bottom, startAngle, sweepAngle);
		public void AddArc(RectF oval, float startAngle, float sweepAngle) => ArcTo(oval, startAngle, sweepAngle);
		public void AddCircle(float x, float y, float radius, Direction dir) => Add("O", x, y, radius);
		public void AddOval(RectF oval, Direction dir) => Add("E", oval.Left, oval.Top, oval.Right, oval.Bottom);
		public void AddRect(float left, float top, float right, float bottom, Direction dir) => Add("R", left, top, right, bottom);
		public void Close() => Add("Z");
		public void Reset() => ops.Clear();
		/// <summary>
		/// The matrix is ignored and the recorded segments stay as they were; Android maps every
		/// point through it.
		/// </summary>
		public void Transform(Matrix matrix) { }
	}

	/// <summary>A 2D affine transform (scale about a point here).</summary>
	public class Matrix : Java.Lang.Object
	{
		public float ScaleX { get; private set; } = 1; public float ScaleY { get; private set; } = 1;
		public float TranslateX { get; private set; } public float TranslateY { get; private set; }
		public void SetScale(float sx, float sy, float px, float py) { ScaleX = sx; ScaleY = sy; TranslateX = px - sx * px; TranslateY = py - sy * py; }
		public void SetScale(float sx, float sy) => SetScale(sx, sy, 0, 0);
	}

	[Flags] public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4 }

	/// <summary>The style and colour of drawing; text is measured at half the text size per character.</summary>
	public class Paint : Java.Lang.Object
	{
		public Paint() { }
		/// <summary>
		/// Only AntiAlias and Dither are taken from the flags; FilterBitmap is dropped, while
		/// Android keeps every flag it is given.
		/// </summary>
		public Paint(PaintFlags flags) { AntiAlias = flags.HasFlag(PaintFlags.AntiAlias); Dither = flags.HasFlag(PaintFlags.Dither); }
		public float StrokeWidth { get; set; }
		public Color Color { get; set; } = Color.Black;
		public bool AntiAlias { get; set; }
		public bool Dither { get; set; }
		public float TextSize { get; set; } = 12;
		public Align TextAlign { get; set; }
		public Cap StrokeCap { get; set; }
		public Join StrokeJoin { get; set; }
		public int Alpha { get => Color.A; set => Color = new Color(Color.R, Color.G, Color.B, value); }
		Style style = Style.Fill;
		public Style GetStyle() => style;
		public void SetStyle(Style value) => style = value;
		public PathEffect PathEffect { get; private set; }
		public PathEffect SetPathEffect(PathEffect effect) => PathEffect = effect;
		public Shader Shader { get; private set; }
		public Shader SetShader(Shader shader) => Shader = shader;
		public Typeface Typeface { get; set; }
		public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;
		public float MeasureText(string text) => (text?.Length ?? 0) * TextSize / 2;
		public void GetTextBounds(string text, int start, int end, Rect bounds) => bounds.Set(0, -(int)TextSize, (int)((end - start) * TextSize / 2), 0);
		/// <summary>
		/// The metrics are fixed fractions of TextSize whatever the typeface, while Android reads
		/// them from the font; Leading stays 0.
		/// </summary>
		public FontMetrics GetFontMetrics() => new FontMetrics { Ascent = -TextSize * 0.93f, Descent = TextSize * 0.24f, Top = -TextSize * 1.06f, Bottom = TextSize * 0.27f };
		public class FontMetrics : Java.Lang.Object { public float Ascent, Descent, Top, Bottom, Leading; }
		public sealed class Style : Java.Lang.Object { Style() { } public static Style Fill { get; } = new(); public static Style Stroke { get; } = new(); public static Style FillAndStroke { get; } = new(); }
		public sealed class Cap : Java.Lang.Object { Cap() { } public static Cap Butt { get; } = new(); public static Cap Round { get; } = new(); public static Cap Square { get; } = new(); }
		public sealed class Join : Java.Lang.Object { Join() { } public static Join Miter { get; } = new(); public static Join Round { get; } = new(); public static Join Bevel { get; } = new(); }
		public sealed class Align : Java.Lang.Object { Align() { } public static Align Left { get; } = new(); public static Align Center { get; } = new(); public static Align Right { get; } = new(); }
		public float StrokeMiter { get; set; } = 4f;
		public ColorFilter ColorFilter { get; private set; }
		public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;
	}

	public class PathEffect : Java.Lang.Object { }
	public class CornerPathEffect : PathEffect { public CornerPathEffect(float radius) { Radius = radius; } public float Radius { get; } }
	public class DashPathEffect : PathEffect { public DashPathEffect(float[] intervals, float phase) { Intervals = intervals; Phase = phase; } public float[] Intervals { get; } public float Phase { get; } }
	public class Shader : Java.Lang.Object
	{
		public sealed class TileMode : Java.Lang.Object { TileMode() { } public static TileMode Clamp { get; } = new(); public static TileMode Repeat { get; } = new(); public static TileMode Mirror { get; } = new(); }
	}
	public class LinearGradient : Shader
	{
		public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, Shader.TileMode tile) { }
		public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, Shader.TileMode tile) { }
	}
	public static class PorterDuff
	{
		public sealed class Mode : Java.Lang.Object
		{
			Mode() { }
			public static Mode Clear { get; } = new(); public static Mode Src { get; } = new(); public static Mode Dst { get; } = new();
			public static Mode SrcOver { get; } = new(); public static Mode SrcAtop { get; } = new(); public static Mode DstOver { get; } = new(); public static Mode SrcIn { get; } = new();
			public static Mode DstIn { get; } = new(); public static Mode Multiply { get; } = new();
			public static Mode Darken { get; } = new();
		}
	}

	/// <summary>A font face by family and style; text is not rendered here.</summary>
	public class Typeface : Java.Lang.Object
	{
		Typeface(string family, TypefaceStyle style) { Family = family; Style = style; }
		public string Family { get; }
		public TypefaceStyle Style { get; }
		public static Typeface Default { get; } = new Typeface(null, TypefaceStyle.Normal);
		public static Typeface DefaultBold { get; } = new Typeface(null, TypefaceStyle.Bold);
		public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);
		/// <summary>As on Android, a family that already has the style is itself the answer.</summary>
		public static Typeface Create(Typeface family, TypefaceStyle style) => family?.Style == style ? family : new Typeface(family?.Family, style);
		public static Typeface DefaultFromStyle(TypefaceStyle style) => new Typeface(null, style);
	}

	/// <summary>A surface that draws nothing: drawing calls only keep the save/restore depth.</summary>
	public class Canvas : Java.Lang.Object
	{
		int saves;
		public Canvas() { }
		public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
		public int Width { get; }
		public int Height { get; }
		public int SaveCount => saves + 1;
		public int Save() => ++saves;
		public void Restore() { if (saves == 0) throw new Java.Lang.IllegalStateException("Underflow in restore - more restores than saves"); saves--; }
		public void Translate(float dx, float dy) { }
		public void Rotate(float degrees) { }
		public void Rotate(float degrees, float px, float py) { }
		public void Scale(float sx, float sy) { }
		/// <summary>
		/// Only the given rectangle decides the result. Android intersects it with the current clip
		/// and the canvas bounds, so it can return false for a non-empty rectangle.
		/// </summary>
		public bool ClipRect(Rect rect) => !rect.IsEmpty;
		public bool ClipRect(RectF rect) => !rect.IsEmpty;
		public bool ClipRect(float left, float top, float right, float bottom) => left < right && top < bottom;
		public bool ClipPath(Path path) => !path.IsEmpty;
		public void DrawColor(Color color) { }
		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
		public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
		public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawLines(float[] pts, Paint paint) { }
		public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
		public void DrawOval(RectF oval, Paint paint) { }
		public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
		public void DrawPath(Path path, Paint paint) { }
		public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
		public void DrawRect(Rect r, Paint paint) { }
		public void DrawRect(RectF rect, Paint paint) { }
		public void DrawText(string text, float x, float y, Paint paint) { }
		public void DrawText(string text, int start, int end, float x, float y, Paint paint) { }
		/// <summary>Clips by a path with an operation: only an intersection with an empty path leaves nothing.</summary>
		public bool ClipPath(Path path, Region.Op op) => op != Region.Op.Intersect || !path.IsEmpty;
	}

	public class Bitmap : Java.Lang.Object
	{
		Bitmap(int width, int height) { Width = width; Height = height; Pixels = new int[Math.Max(0, width * height)]; }
		internal readonly int[] Pixels;
		public int Width { get; }
		public int Height { get; }
		/// <summary>
		/// Android throws IllegalArgumentException when width or height is not positive. This stub
		/// makes the bitmap anyway, with no pixels for a zero size, and ignores the config.
		/// </summary>
		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);
		/// <summary>A copy resampled to the new size by nearest pixel.</summary>
		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			var b = new Bitmap(dstWidth, dstHeight);
			for (int y = 0; y < dstHeight; y++) for (int x = 0; x < dstWidth; x++) b.Pixels[y * dstWidth + x] = src.Pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
			return b;
		}
		/// <summary>
		/// Coordinates are not checked per axis: x equal to Width at row 0 reads pixel (0, 1).
		/// Android throws IllegalArgumentException for any point outside the bitmap.
		/// </summary>
		public int GetPixel(int x, int y) => Pixels[y * Width + x];
		public void SetPixel(int x, int y, int color) => Pixels[y * Width + x] = color;
		public int ByteCount => Pixels.Length * 4;
		public bool IsRecycled { get; private set; }
		/// <summary>
		/// Only the flag is set here: the pixels stay readable. Android frees them, and later pixel
		/// access throws IllegalStateException.
		/// </summary>
		public void Recycle() => IsRecycled = true;
		/// <summary>Fills the pixels from ARGB bytes in the buffer.</summary>
		public void CopyPixelsFromBuffer(Java.Nio.Buffer src)
		{
			// Each pixel is read from bytes in A, R, G, B order. Android copies the buffer raw,
			// which for Argb8888 is R, G, B, A order, and it also advances the buffer's position.
			var b = src.Bytes;
			if (b.Length < Pixels.Length * 4) throw new Java.Lang.RuntimeException("Buffer not large enough for pixels");
			for (int i = 0; i < Pixels.Length; i++) Pixels[i] = b[i * 4] << 24 | b[i * 4 + 1] << 16 | b[i * 4 + 2] << 8 | b[i * 4 + 3];
		}
		/// <summary>Writes the pixels to the stream as a 32-bit BMP, whatever format is asked (the host has no image codecs).</summary>
		public bool Compress(CompressFormat format, int quality, System.IO.Stream stream)
		{
			using var w = new System.IO.BinaryWriter(stream, System.Text.Encoding.ASCII, true);
			int size = 54 + Pixels.Length * 4;
			w.Write((byte)'B'); w.Write((byte)'M'); w.Write(size); w.Write(0); w.Write(54);
			w.Write(40); w.Write(Width); w.Write(-Height); w.Write((short)1); w.Write((short)32); w.Write(0); w.Write(Pixels.Length * 4); w.Write(2835); w.Write(2835); w.Write(0); w.Write(0);
			foreach (var p in Pixels) w.Write(p);
			return true;
		}
		public System.Threading.Tasks.Task<bool> CompressAsync(CompressFormat format, int quality, System.IO.Stream stream) => System.Threading.Tasks.Task.FromResult(Compress(format, quality, stream));
		public sealed class CompressFormat : Java.Lang.Object { CompressFormat() { } public static CompressFormat Jpeg { get; } = new(); public static CompressFormat Png { get; } = new(); public static CompressFormat Webp { get; } = new(); }
		public sealed class Config : Java.Lang.Object { public static Config Argb8888 { get; } = new Config(); }
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	public abstract class Shape : Java.Lang.Object { }
	public class PathShape : Shape { public PathShape(Path path, float stdWidth, float stdHeight) { Path = path; } public Path Path { get; } }
	public class OvalShape : Shape { }
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		/// <summary>Drawables here keep no state shared with others, so the drawable itself is its own mutable copy.</summary>
		public virtual Drawable Mutate() => this;
		public int Level { get; private set; }
		/// <summary>
		/// Returns true whenever the level changes. Android returns what OnLevelChange gives, and
		/// the base Drawable gives false.
		/// </summary>
		public bool SetLevel(int level) { bool changed = Level != level; Level = level; return changed; }
		public ColorFilter ColorFilter { get; private set; }
		public void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;
		public Android.Content.Res.ColorStateList TintList { get; private set; }
		public void SetTintList(Android.Content.Res.ColorStateList tint) => TintList = tint;
		public void SetTint(int tintColor) => TintList = Android.Content.Res.ColorStateList.ValueOf(new Color(tintColor));
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public Rect Bounds { get; } = new Rect();
		public void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);
		public virtual void Draw(Canvas canvas) { }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; }
		/// <summary>
		/// This is the raw bitmap size; Android scales it by the bitmap's density against the
		/// display's, and the resources passed in are not used here.
		/// </summary>
		public override int IntrinsicWidth => Bitmap.Width;
		public override int IntrinsicHeight => Bitmap.Height;
	}

	/// <summary>Drawables stacked in layers.</summary>
	public class LayerDrawable : Drawable
	{
		readonly Drawable[] layers;
		public LayerDrawable(Drawable[] layers) { this.layers = layers ?? new Drawable[0]; }
		public int NumberOfLayers => layers.Length;
		public Drawable GetDrawable(int index) => layers[index];
		readonly System.Collections.Generic.Dictionary<int, int> ids = new();
		/// <summary>
		/// Ids map to indices here, so giving a layer a new id leaves its old id still finding that
		/// layer; Android keeps one id per layer.
		/// </summary>
		public void SetId(int index, int id) => ids[id] = index;
		/// <summary>Replaces the layer with that id; false when no layer has it.</summary>
		public bool SetDrawableByLayerId(int id, Drawable drawable) { if (!ids.TryGetValue(id, out var i)) return false; layers[i] = drawable; return true; }
	}

	/// <summary>A shape with a fill colour, stroke and corner radius.</summary>
	public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

	public class GradientDrawable : Drawable
	{
		public GradientDrawable() { }
		public ShapeType Shape { get; private set; }
		public void SetShape(ShapeType shape) => Shape = shape;
		public int Color { get; private set; }
		public int StrokeWidth { get; private set; }
		public int StrokeColor { get; private set; }
		public float CornerRadius { get; set; }
		public void SetColor(int argb) => Color = argb;
		public void SetStroke(int width, int color) { StrokeWidth = width; StrokeColor = color; }
		public void SetCornerRadius(float radius) => CornerRadius = radius;
	}

	public class ShapeDrawable : Drawable
	{
		public ShapeDrawable() { }
		public ShapeDrawable(Shapes.Shape shape) { Shape = shape; }
		public Shapes.Shape Shape { get; set; }
		public Paint Paint { get; } = new Paint();
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color) { Color = color; }
		public Color Color { get; set; }
	}
}

namespace Java.Nio
{
	public abstract class Buffer : Java.Lang.Object { internal byte[] Bytes; }
	public sealed class ByteBuffer : Buffer
	{
		ByteBuffer(byte[] bytes) { Bytes = bytes; }
		public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array);
	}
}
