// Stand-in for Mono.Android's Android.Graphics: colours, geometry and paints as values; canvases and bitmaps
// draw nothing.
using System;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;
		public Color(int argb) { this.argb = argb; }
		public Color(byte r, byte g, byte b, byte a) { argb = a << 24 | r << 16 | g << 8 | b; }
		public int ToArgb() => argb;
		public byte A => (byte)(argb >> 24); public byte R => (byte)(argb >> 16); public byte G => (byte)(argb >> 8); public byte B => (byte)argb;
		public static Color Argb(int a, int r, int g, int b) => new Color((byte)r, (byte)g, (byte)b, (byte)a);
		public static Color Transparent => new Color(0);
		public static Color Black => new Color(unchecked((int)0xFF000000));
		public static Color White => new Color(unchecked((int)0xFFFFFFFF));
		public static Color ParseColor(string s) => new Color(unchecked((int)Convert.ToUInt32(s.TrimStart('#').Length == 6 ? "FF" + s.TrimStart('#') : s.TrimStart('#'), 16)));
		public static implicit operator int(Color c) => c.argb;
		public override string ToString() => $"#{(uint)argb:X8}";
	}

	public class Rect : Java.Lang.Object
	{
		public Rect() { }
		public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
		public int Left, Top, Right, Bottom;
		public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public int Width() => Right - Left;
		public int Height() => Bottom - Top;
		public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
	}

	public class RectF : Java.Lang.Object
	{
		public RectF() { }
		public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
		public float Left, Top, Right, Bottom;
		public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public float Width() => Right - Left;
		public float Height() => Bottom - Top;
	}

	public class Paint : Java.Lang.Object
	{
		public Paint() { }
		public Paint(PaintFlags flags) { }
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
		public float TextSize { get; set; }
		public bool AntiAlias { get; set; }
		public Typeface Typeface { get; set; }
		public void SetStyle(Style style) { }
		public enum Style { Fill = 0, Stroke = 1, FillAndStroke = 2 }
	}
	[Flags] public enum PaintFlags { AntiAlias = 1 }

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public class Typeface : Java.Lang.Object
	{
		public static Typeface Default { get; } = new Typeface();
		public static Typeface DefaultBold { get; } = new Typeface();
	}

	/// <summary>A surface that draws nothing.</summary>
	public class Canvas : Java.Lang.Object
	{
		public Canvas() { }
		public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
		public int Width { get; }
		public int Height { get; }
		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
		public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
	}

	public class Bitmap : Java.Lang.Object
	{
		Bitmap(int width, int height) { Width = width; Height = height; }
		public int Width { get; }
		public int Height { get; }
		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);
		public sealed class Config : Java.Lang.Object { public static Config Argb8888 { get; } = new Config(); }
	}
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public Rect Bounds { get; } = new Rect();
		public void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);
		public virtual void Draw(Canvas canvas) { }
	}
	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color) { Color = color; }
		public Color Color { get; set; }
	}
	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; }
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}
}
