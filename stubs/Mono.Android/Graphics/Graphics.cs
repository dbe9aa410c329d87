// Stand-in for Mono.Android's Android.Graphics: colours, rectangles and paints as values; canvases and bitmaps
// draw nothing.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;
		public Color(int argb) { this.argb = argb; }
		public static Color ParseColor(string s) => new Color(unchecked((int)Convert.ToUInt32(s.TrimStart('#').Length == 6 ? "FF" + s.TrimStart('#') : s.TrimStart('#'), 16)));
		public static implicit operator int(Color c) => c.argb;
		public override string ToString() => $"#{(uint)argb:X8}";
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;
		public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public class Paint : Java.Lang.Object
	{
		public float StrokeWidth { get; set; }
	}

	/// <summary>A surface that draws nothing.</summary>
	public class Canvas : Java.Lang.Object
	{
		public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
		public int Width { get; }
		public int Height { get; }
		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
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
}
