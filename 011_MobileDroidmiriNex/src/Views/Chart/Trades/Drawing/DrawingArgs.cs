/*
 * Mutable struct that passes canvas, x position, rounding rectangle and text paint to
 * IDrawableItem.Draw.
 */
using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
	public struct DrawingArgs
	{
		public Canvas Canvas;
		public float X;
		public RectF2 RoundingRectangle;
		public Paint TextPaint;
	}
}
