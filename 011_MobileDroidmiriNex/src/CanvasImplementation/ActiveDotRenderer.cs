/*
 * Draws the ring that marks an active point. The ring path is built once per renderer from two
 * concentric circles with even-odd filling. Each Render call moves the canvas origin to the point,
 * fills the ring with a translucent form of the given color, and strokes both circles in the full
 * color. Both paints come from the shared PaintCache.
 */
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Common.Domain.Geometry;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.ShapeRenderers;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    public class ActiveDotRenderer : IActiveDotRenderer
    {
        /// <summary>
        /// Radii are converted to pixels once, when the type is first used, so the path is built
        /// around the origin at that size.
        /// </summary>
        private static readonly float _innerRadiusInPixels = (float)ScaleExtensions.ToPixels(6);

        private static readonly float _outerRadiusInPixels = (float)ScaleExtensions.ToPixels(12);

        private readonly Path _activeDotPath;

        public ActiveDotRenderer()
        {
            _activeDotPath = CreateActiveDotPath();
        }

        public void Render(in DrawingsRendererArgs drawingArgs, PixelCoordinates point, Core.Framework.Extension.System.Argb argb)
        {
            var canvas = drawingArgs.NativeCanvas.CastTo<Android.Graphics.Canvas>();
            canvas.Save();
            canvas.Translate(point.X.ToFloat(), point.Y.ToFloat());
            
            canvas.DrawPath(_activeDotPath, CreateActiveDotFillPaint(argb));
            canvas.DrawPath(_activeDotPath, CreateActiveDotStrokePaint(argb));
            
            canvas.Restore();
        }

        private static Path CreateActiveDotPath()
        {
            var path = new Path();
            
            // Under even-odd filling, the area inside both circles is counted twice and stays
            // empty, so only the band between the 6 and 12 unit radii is filled.
            path.SetFillType(Android.Graphics.Path.FillType.EvenOdd);
            path.AddCircle(0, 0, _innerRadiusInPixels, Android.Graphics.Path.Direction.Cw);
            path.AddCircle(0, 0, _outerRadiusInPixels, Android.Graphics.Path.Direction.Cw);

            return path;
        }

        private static Android.Graphics.Paint CreateActiveDotFillPaint(Core.Framework.Extension.System.Argb argb)
        {
            // An alpha of 77 out of 255 makes the fill about 30 percent opaque.
            var fillArgb = argb.WithAlpha(77);

            var paintKey = new PaintKey(fillArgb, 0.0f, FillType.Fill);
            
            var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);
            return paint;
        }

        private static Android.Graphics.Paint CreateActiveDotStrokePaint(Core.Framework.Extension.System.Argb argb)
        {
            var paintKey = new PaintKey(argb, 1.ToPixelsFloat(), FillType.Stroke);
            var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);
            return paint;
        }
    }
}
