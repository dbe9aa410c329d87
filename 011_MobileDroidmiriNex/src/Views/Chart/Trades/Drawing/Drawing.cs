/*
 * Immutable float rectangle with extension helpers that derive its height, width and vertical
 * centre from its edges. For example, top 10 and bottom 30 give a height of 20 and a CenterY of
 * 20.
 */
using Android.Content.Res;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    public readonly struct RectF2
    {
        public RectF2(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; }
        public float Top { get; }
        public float Right { get; }
        public float Bottom { get; }
    }

    public static class RectF2Extensions
    {
        public static float Height(this in RectF2 self) => self.Bottom - self.Top;

        public static float Width(this in RectF2 self) => self.Right - self.Left;

        public static float CenterY(this in RectF2 self) => (self.Top + self.Bottom) * 0.5f;
    }
}
