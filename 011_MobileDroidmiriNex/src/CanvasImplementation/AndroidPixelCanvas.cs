/*
 * Implements IPixelCanvas on top of an Android Canvas. Every drawing call turns its PaintKey into
 * an Android Paint through the shared PaintCache and draws straight onto the wrapped canvas. Calls
 * that need a shape first build a temporary Path, which a using declaration disposes once it has
 * been drawn. Width and Height are read from the canvas at construction, and text measurements go
 * through a bounds cache that the caller owns and passes in.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Core.Framework.Extension.Chart;
using Common.Domain.Drawings.Geometry;
using Common.Domain.Geometry;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;
using Android.Views;
using Path = Android.Graphics.Path;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    public class AndroidPixelCanvas : IPixelCanvas
    {
        private readonly Canvas _androidCanvas;
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache;

        public AndroidPixelCanvas(Canvas androidCanvas, Dictionary<StringPaintKeyKey, Rect> maxTextBoundsCache)
        {
            _androidCanvas = androidCanvas;
            _maxTextBoundsCache = maxTextBoundsCache;
            
            // These are captured once, so a later size change of the Android canvas is not seen by
            // Height, Width or GetBounds.
            Height = _androidCanvas.Height;
            Width = _androidCanvas.Width;
        }

        public void DrawLine(float x0, float y0, float x1, float y1, in PaintKey paintKey)
        {
            var androidPaint = PaintCache.Instance.GetImmutablePaint(paintKey);
            _androidCanvas.DrawLine(x0, y0, x1, y1, androidPaint);
        }
        
        public void DrawPath(PointF[] points, in PaintKey paintKey)
        {
            DrawPath(points, paintKey, closed: false);
        }

        /// <summary>
        /// Same as DrawPath, except that the last point is joined back to the first.
        /// </summary>
        public void DrawClosedPath(PointF[] points, in PaintKey paintKey)
        {
            DrawPath(points, paintKey, closed: true);
        }

        /// <summary>
        /// Every array becomes its own subpath because DrawPointsOnPath begins with MoveTo, yet all
        /// of them are drawn in one call with one paint. An empty collection returns early, and an
        /// empty array inside it adds nothing.
        /// </summary>
        public void DrawMultiPath(IReadOnlyCollection<PointF[]> pointsCollection, in PaintKey paintKey)
        {
            if (pointsCollection.Count == 0)
            {
                return;
            }

            // The using declaration disposes the Java-backed Path when the method returns, after
            // it has been drawn.
            using var path = new Path();
            foreach (var points in pointsCollection)
            {
                DrawPointsOnPath(points, path);
            }
            DrawPathOnCanvas(path, paintKey);
        }

        public void DrawCircle(float x, float y, float radius, in PaintKey paintKey)
        {
            var androidPaint = PaintCache.Instance.GetImmutablePaint(paintKey);
            _androidCanvas.DrawCircle(x, y, radius, androidPaint);
        }

        public void DrawComplexPath(IReadOnlyCollection<ISegment<PixelCoordinates>> segments, in PaintKey paintKey)
        {
            if (segments.Count == 0)
            {
                return;
            }

            using var path = new Path();
            // The path starts at the first segment's start point. Line segments and partial arcs
            // then continue from the path's current point.
            var start = segments.First().StartPoint;
            path.MoveTo(start);
            foreach (var segment in segments)
            {
                if (segment is ArcSegment arcSegment)
                {
                    var centerX = arcSegment.BaseEllipse.Center.X.ToFloat();
                    var centerY = arcSegment.BaseEllipse.Center.Y.ToFloat();
                    var radiusX = arcSegment.BaseEllipse.RadiusX.ToFloat();
                    var radiusY = arcSegment.BaseEllipse.RadiusY.ToFloat();
                    
                    // Both angles pass through EllipseMath before use, and the sweep between them
                    // is derived from the converted values, in radians.
                    var angleStart = EllipseMath.CalculateEllipseParameterizedAngle(arcSegment.BaseEllipse, arcSegment.StartAngle);
                    var angleEnd = EllipseMath.CalculateEllipseParameterizedAngle(arcSegment.BaseEllipse, arcSegment.EndAngle);
                    
                    var sweepAngleRad = EllipseMath.CalculateArcSweepAngle(angleStart, angleEnd);
                    
                    var rectangle = new RectF(centerX - radiusX, centerY - radiusY, centerX + radiusX, centerY + radiusY);
                    // A sweep within 0.0001 radians of 2π is a full ellipse. Android's ArcTo
                    // treats the sweep modulo 360 degrees, so it would draw nothing; AddOval is
                    // used instead and adds a separate closed contour.
                    if (System.Math.Abs(sweepAngleRad - (2 * System.Math.PI)) < 0.0001)
                    {
                        path.AddOval(rectangle, Path.Direction.Cw);
                    }
                    else
                    {
                        // Android takes arc angles in degrees, clockwise from the positive x axis.
                        // When the current point differs from the arc's start, ArcTo first draws a
                        // line to it.
                        path.ArcTo(rectangle,
                            angleStart.RadiansToDegrees().ToFloat(),
                            sweepAngleRad.RadiansToDegrees().ToFloat());
                    }
                }
                else if (segment is PathSegment pathSegment)
                {
                    foreach (var pathPixel in pathSegment.PathPoints)
                    {
                        path.LineTo(pathPixel);
                    }
                }
            }

            DrawPathOnCanvas(path, paintKey);
        }

        /// <summary>
        /// Each AddArc starts a new contour, so, unlike in DrawComplexPath, the arcs are not
        /// connected to each other.
        /// </summary>
        public void DrawArcs(IReadOnlyCollection<ArcSegment> segments, in PaintKey paintKey)
        {
            if (segments.Count == 0)
            {
                return;
            }

            using var path = new Path();

            foreach (var arcSegment in segments)
            {
                var centerX = arcSegment.BaseEllipse.Center.X.ToFloat();
                var centerY = arcSegment.BaseEllipse.Center.Y.ToFloat();
                var radiusX = arcSegment.BaseEllipse.RadiusX.ToFloat();
                var radiusY = arcSegment.BaseEllipse.RadiusY.ToFloat();
                
                var angleStart = EllipseMath.CalculateEllipseParameterizedAngle(arcSegment.BaseEllipse, arcSegment.StartAngle);
                var angleEnd = EllipseMath.CalculateEllipseParameterizedAngle(arcSegment.BaseEllipse, arcSegment.EndAngle);
                
                var sweepAngleRad = EllipseMath.CalculateArcSweepAngle(angleStart, angleEnd);
                var rectangle = new RectF(centerX - radiusX, centerY - radiusY, centerX + radiusX, centerY + radiusY);
                path.AddArc(rectangle, angleStart.RadiansToDegrees().ToFloat(), sweepAngleRad.RadiansToDegrees().ToFloat());
            }

            DrawPathOnCanvas(path, paintKey);
        }

        public float Height { get; }
        public float Width { get; }

        public void DrawText(string text, float x, float y, in PaintKey paintKey)
        {
            var androidPaint = PaintCache.Instance.GetImmutablePaint(in paintKey);
            _androidCanvas.DrawText(text, x, y, androidPaint);
        }
        
        public void DrawTextMultiline(string text, Bounds bounds, in PaintKey paintKey)
        {
            MultilineTextOnCanvasRenderer.Draw(_androidCanvas, text, bounds, paintKey);
        }

        public Bounds GetMaxTextBounds(string text, in PaintKey paintKey)
        {
            // The Rect comes from the PaintKey extension, which is given the shared cache. It is
            // turned into Bounds from its left and top corner plus its width and height.
            var stringBounds = paintKey.GetMaxTextBounds(text, _maxTextBoundsCache);
            return Bounds.CreateByCoordinateAndSize(stringBounds.Left, stringBounds.Top,
                stringBounds.Width(), stringBounds.Height());
        }

        public void DrawRoundRect(in Bounds bounds, float cornerRadius, in PaintKey paintKey)
        {
            float left = bounds.Left.ToFloat();
            float top = bounds.Top.ToFloat();
            float right = bounds.Right.ToFloat();
            float bottom = bounds.Bottom.ToFloat();

            var androidPaint = PaintCache.Instance.GetImmutablePaint(paintKey);
            _androidCanvas.DrawRoundRect(left, top, right, bottom, cornerRadius, cornerRadius, androidPaint);
        }
        
        public void DrawRect(in Bounds bounds, in PaintKey paintKey)
        {
            float left = bounds.Left.ToFloat();
            float top = bounds.Top.ToFloat();
            float right = bounds.Right.ToFloat();
            float bottom = bounds.Bottom.ToFloat();

            var androidPaint = PaintCache.Instance.GetImmutablePaint(in paintKey);
            DrawRect(left, top, right, bottom, androidPaint);
        }

        /// <summary>
        /// Fills half a ring. With positive true, the outer arc runs clockwise from 0 to 180
        /// degrees, which on a y-down canvas is the lower half; false gives the upper half.
        /// </summary>
        public void FillBetweenArcs(float x, float y, float innerRadius, float radius, bool positive, in PaintKey paintKey)
        {
            using var path = new Path();

            // Create outer arc path
            path.AddArc(new RectF(x - radius, y - radius, x + radius, y + radius), positive ? 0 : 180, 180);

            // Create inner arc path
            path.AddArc(new RectF(x - innerRadius, y - innerRadius, x + innerRadius, y + innerRadius), positive ? 180 : 0, -180);

            // Close the path
            path.Close();

            // Draw the closed path
            var androidPaint = PaintCache.Instance.GetImmutablePaint(in paintKey);
            // Each AddArc starts its own contour, and Close only ends the inner one. When filled,
            // each half-disk is closed by its chord. Because the inner arc runs the opposite way,
            // the default winding fill cancels the inner half-disk and paints only the band
            // between the two radii.
            _androidCanvas.DrawPath(path, androidPaint);
        }

        public void DrawGradient(PointF[] points, Core.Framework.Extension.System.Argb gradientStartArgb,
            Core.Framework.Extension.System.Argb gradientStopArgb)
        {
            _androidCanvas.DrawGradient(points, gradientStartArgb.ToAndroidColor(),
                gradientStopArgb.ToAndroidColor());
        }

        /// <summary>
        /// Extends the canvas by a padding of 21 units, converted to pixels, on every side. For a
        /// 300 by 200 canvas and a padding of p pixels, this gives left and top of -p, right of 300
        /// + p and bottom of 200 + p.
        /// </summary>
        public Bounds GetBounds() 
        {
            var padding = 21.ToPixelsFloat();
            return Bounds.CreateByRectCoordinates(-padding, -padding, Width + padding, Height + padding);
        }

        private void DrawPath(PointF[] points, in PaintKey paintKey, bool closed)
        {
            if (points.Length == 0)
            {
                return;
            }
            
            using var path = new Path();
            DrawPointsOnPath(points, path);            

            if (closed)
            {
                path.Close();
            }
            
            DrawPathOnCanvas(path, paintKey);
        }

        /// <summary>
        /// The first point starts a new subpath with MoveTo, and every later point adds a straight
        /// line. A single point yields a subpath with no visible segment.
        /// </summary>
        private static void DrawPointsOnPath(PointF[] points, Path path)
        {
            for (var i = 0; i < points.Length; i++)
            {
                if(i == 0)
                {
                    path.MoveTo(points[i].X, points[i].Y);
                }
                else
                {
                    path.LineTo(points[i].X, points[i].Y);
                }
            }
        }

        private void DrawPathOnCanvas(Path path, in PaintKey paintKey)
        {
            var androidPaint = PaintCache.Instance.GetImmutablePaint(in paintKey);
            _androidCanvas.DrawPath(path, androidPaint);
        }
        
        private void DrawRect(float left, float top, float right, float bottom, Paint androidPaint)
        {
            _androidCanvas.DrawRect(left, top, right, bottom, androidPaint);
        }
    }
}
