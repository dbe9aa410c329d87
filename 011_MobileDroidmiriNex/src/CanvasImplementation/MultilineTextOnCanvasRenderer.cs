/*
 * Draws text wrapped and clipped inside a rectangle on an Android canvas. The bounds are first
 * normalized so that Left is the smaller x and Top the larger y, then moved in by 12 units from
 * top and bottom. The line limit follows from that height. On API 23 and up, the text wraps to the
 * rectangle's width with 15-unit indents and ends in an ellipsis after the last allowed line.
 * Below API 23, the layout width is the text's own measured width and only the clip limits it.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Graphics;
using Core.Framework.Extension.Extensions;
using Mobile.Views.Canvas;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    public class MultilineTextOnCanvasRenderer
    {
        public static void Draw(Canvas androidCanvas, string text, Bounds bounds,
            in PaintKey paintKey)
        {
            var padding = 12.ToPixels();
            bounds = Bounds.CreateByRectCoordinates(Math.Min(bounds.Left, bounds.Right),
                Math.Max(bounds.Top, bounds.Bottom) - padding, 
                Math.Max(bounds.Right, bounds.Left),
                Math.Min(bounds.Bottom, bounds.Top) + padding);
            
            var textPaint = (TextPaint)PaintCache.Instance.GetImmutablePaint(paintKey);
            StaticLayout staticLayout;
            var maxLines = GetLinesCount(bounds.Top, bounds.Bottom, paintKey);

            if ((int)Build.VERSION.SdkInt >= 23)
            {
                var width = System.Math.Abs(bounds.Right - bounds.Left);
                var indent = 15.ToPixels();
                staticLayout = StaticLayout.Builder.Obtain(text, 0, text.Length, textPaint, (int)width)
                    .SetIndents(new [] {(int)indent}, new []{(int)indent})
                    .SetEllipsize(TextUtils.TruncateAt.End)
                    .SetMaxLines(maxLines)
                    .Build();
            }
            else
            {
                var width = (int)(textPaint.MeasureText(text));
                staticLayout = new StaticLayout(text, textPaint, width, Layout.Alignment.AlignNormal, 1.0f, 0.0f, false);
            }

            androidCanvas.Save();
            androidCanvas.Translate(Math.Min(bounds.Left, bounds.Right).ToFloat(), Math.Min(bounds.Bottom, bounds.Top).ToFloat());
            androidCanvas.ClipRect(0, 0, bounds.Width.ToFloat(), Math.Abs(bounds.Height).ToFloat());
            staticLayout.Draw(androidCanvas);
            androidCanvas.Restore();
        }
        
        /// <summary>
        /// The division truncates. For example, with 76 pixels of height, a text size of 14 and a
        /// padding of 5 pixels, 76 / 19 gives 4 lines. Any height shorter than one line gives 0.
        /// </summary>
        private static int GetLinesCount(double top, double bottom, PaintKey paintKey)
        {
            var padding = 5.ToPixels();
            var height = Math.Abs(top - bottom);
            var heightForOneText = paintKey.TextSize + padding;
            return (int)(height / heightForOneText);
        }
    }
}
