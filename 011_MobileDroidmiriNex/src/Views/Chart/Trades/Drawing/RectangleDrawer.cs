/*
 * Lays out a row of drawable items inside a rounded rectangle and draws them there, either
 * centered on a given y pixel or placed from the top. The rectangle starts at a fixed left margin.
 * It is as wide as the sum of the item widths and as tall as the largest item minimum height.
 * Items are drawn left to right, and each one moves X on by its width. MeasureBounds uses the same
 * geometry to report the size without drawing anything.
 */
using System.Drawing;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    public class RectangleDrawer
    {
        private readonly float _bigMargin;
        private readonly float _cornerRadius;
        
        public RectangleDrawer(Resources resources)
        {
            _bigMargin = resources.GetDimension(Resource.Dimension.sizeSmaller);
            _cornerRadius = resources.GetDimension(Resource.Dimension.sizeTiny);
        }
        
        public RectangleDrawResult DrawFromRectangleCenter(IDrawableItem[] items, Canvas canvas, float yPixel, Paint rectangleStrokePaint, Paint rectangleFillPaint)
        {
            return Draw(items, canvas, yPixel, false, rectangleStrokePaint, rectangleFillPaint);
        }
        
        public RectangleDrawResult DrawFromRectangleTop(IDrawableItem[] items, Canvas canvas, Paint rectangleStrokePaint, Paint rectangleFillPaint)
        {
            // The rectangle is moved down by the stroke width. Without a stroke paint it starts at
            // 0.
            var yPixel = rectangleStrokePaint?.StrokeWidth ?? 0;
            
            return Draw(items, canvas, yPixel, true, rectangleStrokePaint, rectangleFillPaint);
        }
        
        private RectangleDrawResult Draw(IDrawableItem[] items, Canvas canvas, float yPixel, bool fromTop, Paint rectangleStrokePaint, Paint rectangleFillPaint)
        {
            var roundingRectangle = GetRoundingRectangle(items, yPixel, fromTop);

            // The fill is drawn before the stroke, so the outline stays on top.
            canvas.DrawRoundRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, _cornerRadius, _cornerRadius, rectangleFillPaint);

            if (rectangleStrokePaint != null)
            {
                canvas.DrawRoundRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, _cornerRadius, _cornerRadius, rectangleStrokePaint);
            }

            var args = new DrawingArgs
            {
                Canvas = canvas,
                RoundingRectangle = roundingRectangle,
                X = roundingRectangle.Left
            };

            foreach (var item in items)
            {
                item.Draw(args);

                // An item with no width adds 0, and after the loop X is the right edge.
                args.X += item.Width.GetValueOrDefault();
            }

            // For example, with a margin of 8 and widths of 10, 40 and 10, X runs 8, 18, 58, 68.
            // The result holds X 68 and a rectangle 60 wide.
            return new RectangleDrawResult(args.X, new RectangleF(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right - roundingRectangle.Left, roundingRectangle.Bottom - roundingRectangle.Top));
        }

        public RectangleF MeasureBounds(IDrawableItem[] items, Paint rectangleStrokePaint)
        {
            var margin = rectangleStrokePaint?.StrokeWidth ?? 0;
            
            var rect = GetRoundingRectangle(items, margin, true);
            
            // The rectangle grows by the margin on every side. For example, with stroke 2 and a
            // rectangle of (8, 2, 68, 22), the result is x 6, y 0, width 64 and height 24.
            return new RectangleF(rect.Left - margin, rect.Top - margin, rect.Right - rect.Left + 2 * margin, rect.Bottom - rect.Top + 2 * margin);
        }
        
        private RectF2 GetRoundingRectangle(IDrawableItem[] items, float yPixel, bool fromTop)
        {
            // Items must not be empty, because Max throws on an empty sequence. A null MinHeight
            // counts as 0.
            var maxItemHeight = items.Select(i => i.MinHeight.GetValueOrDefault()).Max();
            
            var left = _bigMargin;
            // For example, a center at 100 with a largest height of 20 gives top 90 and bottom
            // 110.
            var top = fromTop ? yPixel : (yPixel - maxItemHeight / 2f);
            var bottom = top + maxItemHeight;
            var right = left + items.Sum(i => i.Width.GetValueOrDefault());

            return new RectF2(left, top, right, bottom);
        }
    }
}
