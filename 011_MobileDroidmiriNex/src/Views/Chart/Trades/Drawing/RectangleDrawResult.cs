/*
 * Immutable result that pairs a total width with a bounds rectangle, both fixed at construction.
 */
using System.Drawing;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    public readonly struct RectangleDrawResult
    {
        public RectangleDrawResult(float totalWidth, RectangleF bounds)
        {
            TotalWidth = totalWidth;
            Bounds = bounds;
        }

        public float TotalWidth { get; }
        public RectangleF Bounds { get; }
    }
}
