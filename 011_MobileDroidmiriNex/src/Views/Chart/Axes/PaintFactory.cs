/*
 * Builds the PaintKey values that chart views use to describe line, text, aura and anchor paints.
 * The resource-id overloads first turn the id into a colour and then call the Color overloads. The
 * text overload without a size reads its size from a dimension resource. The views in this code
 * pass each key to PaintCache to get a Paint.
 */
using Android.Graphics;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Axes
{
    public static class PaintFactory
    {
        public static PaintKey CreateForChartLine(int colorId)
        {
            return CreateForChartLine(colorId.ColorFromResourceId());
        }

        /// <summary>
        /// Line width comes from DefaultLineWidthProvider, and anti-aliasing is off, so thin chart
        /// lines keep hard pixel edges.
        /// </summary>
        public static PaintKey CreateForChartLine(Color color)
        {
            var lineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            return new PaintKey(
                color: color.AsArgb(),
                strokeWidth: lineWidth,
                fillType: FillType.Stroke,
                antiAlias: false);
        }

        public static PaintKey CreateForText(int colorId)
        {
            return CreateForText(colorId.ColorFromResourceId());
        }

        public static PaintKey CreateForText(Color color)
        {
            // Reading ApplicationContext resources on every call means the default text size
            // follows the current resource configuration.
            var textSize = ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.SmartDimension_11);
            return CreateForText(color, textSize);
        }

        /// <summary>
        /// Stroke width 0 with Fill suits text, where glyphs are filled rather than outlined.
        /// </summary>
        public static PaintKey CreateForText(Color color, float textSize)
        {
            return new PaintKey(
                color: color.AsArgb(),
                strokeWidth: 0,
                fillType: FillType.Fill,
                antiAlias: true,
                textSize: textSize);
        }

        /// <summary>
        /// The base width is 10, or 20 when isDoubleWidth is set, passed through ToPixels before
        /// use; the cap defaults to Round unless the caller gives another.
        /// </summary>
        public static PaintKey CreateForDrawingAuraStroke(bool isDoubleWidth, Color color, Cap cap = Cap.Round)
        {
            var lineWidth = (isDoubleWidth ? 20.0 : 10.0).ToPixels().ToFloat();

            return new PaintKey(color: color.AsArgb(), strokeWidth: lineWidth, fillType: FillType.Stroke, antiAlias: true, cap: cap);
        }

        /// <summary>
        /// A fixed, fully opaque grey (alpha 255, each channel 150) fill with text size 0, so the
        /// key does not depend on any theme colour.
        /// </summary>
        public static PaintKey CreateForDrawingAnchorPoint()
        {
            return new PaintKey(
                color: Argb.From(255, 150, 150, 150),
                strokeWidth: 0,
                fillType: FillType.Fill,
                antiAlias: true,
                textSize: 0);
        }
    }
}
