/*
 * Draws a vertical line at the item's x position, inset from the top and bottom of the row
 * rectangle by a margin read from resources. Its width is the current paint's stroke width. The
 * factory builds two variants: one uses a paint container supplied by the caller, and the other
 * creates its own container holding a chart-line paint key.
 */
using Android.Content.Res;
using Android.Graphics;
using Mobile.Droid.miriNex.Views.Chart.Axes;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    internal class DrawableSeparator : IDrawableItem
    {
        private readonly PaintContainer _paintContainer;

        private readonly int _verticalMarginDimensionId;
        private float _verticalMargin;

        public DrawableSeparator(int verticalMarginDimensionId, PaintContainer paintContainer)
        {
            _verticalMarginDimensionId = verticalMarginDimensionId;
            _paintContainer = paintContainer;
        }

        public float? MinHeight { get; }

        /// <summary>
        /// Width follows whatever paint the container resolves now, and is null while no key is
        /// set.
        /// </summary>
        public float? Width => _paintContainer.GetPaint()?.StrokeWidth;

        public void Draw(DrawingArgs args)
        {
            var paint = _paintContainer.GetPaint();
            if (paint == null)
                return;

            var x = args.X;
            // Top 0, bottom 40 and margin 6 give a line from 6 to 34. Until ApplyResources runs,
            // the margin is 0 and the line spans the full height.
            var y1 = args.RoundingRectangle.Top + _verticalMargin;
            var y2 = args.RoundingRectangle.Bottom - _verticalMargin;
            
            args.Canvas.DrawLine(x, y1, x, y2, paint);
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            _verticalMargin = resources.GetDimension(_verticalMarginDimensionId);
            return this;
        }
    }

    internal static class DrawableSeparatorFactory
    {
        internal static DrawableSeparator CreateForProtection(PaintContainer paintContainer) =>
            new DrawableSeparator(2131099675, paintContainer);

        internal static DrawableSeparator CreateForEntryPrice()
        {
            // The entry-price variant owns a fresh container, so its paint is independent of other
            // items.
            var key = PaintFactory.CreateForChartLine(2131034116);
            var paintContainer = new PaintContainer();
            paintContainer.SetPaintKey(key);
            return new DrawableSeparator(2131099674,
                paintContainer);
        }
    }
}
