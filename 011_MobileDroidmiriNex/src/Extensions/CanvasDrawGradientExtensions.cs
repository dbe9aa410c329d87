/*
 * Fills chart areas under a single point series or between two series. Each public method first
 * turns the points into a closed Android Path. The shape is then filled either with a vertical
 * linear gradient or with a solid cached paint outside a clip region. GetPathFromPoints drops the
 * series down to the canvas bottom edge. GetPathFromMinMaxSetsOfPoints walks the min series
 * forward and the max series backward to enclose a band. Both path builders report the smallest Y,
 * which is the topmost pixel, so the gradient begins exactly at the top of the shape.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Chart;
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Extensions;

public static class CanvasDrawGradientExtensions
{
    private static void DrawGradient(this Canvas canvas, Path gradientPath, float highestYPixel, Color startColor, Color stopColor)
    {
        var paint = new Paint();
        paint.SetStyle(Paint.Style.Fill);
        // The gradient runs vertically from the shape's top down to the canvas bottom, and Clamp
        // repeats the edge colors beyond that span. A NaN coordinate makes Math.Min yield NaN, so
        // the gradient then starts at 0.
        paint.SetShader(new LinearGradient(0f, float.IsNaN(highestYPixel) ? 0 : highestYPixel, 0, canvas.Height, startColor, stopColor, Shader.TileMode.Clamp));
        canvas.DrawPath(gradientPath, paint);
    }

    public static void DrawClippedAreas(this Canvas canvas, List<PointF> points, List<PointF> clipPoints, Color color)
    {
        // The top-Y output is discarded because a solid fill needs no gradient start.
        using var path = GetPathFromPoints(canvas, points.ToArray(), out _);
        using var clipPath = GetPathFromPoints(canvas, clipPoints.ToArray(), out _);
        var paint = PaintCache.Instance.GetImmutableFillPaint(color);
        // Difference removes the clip shape from the drawable area. The clip stays on the canvas
        // after this call unless the caller saves and restores the canvas around it.
        canvas.ClipPath(clipPath, Region.Op.Difference);
        canvas.DrawPath(path, paint);
    }

    public static void DrawGradient(this Canvas canvas, IList<PointF> points, Color startColor, Color stopColor)
    {
        using var path = GetPathFromPoints(canvas, points, out var highestYPixel);
        
        DrawGradient(canvas, path, highestYPixel, startColor, stopColor);
    }
    
    public static void DrawGradient(this Canvas canvas, IList<PointF> minPoints, IList<PointF> maxPoints, Color startColor, Color stopColor)
    {
        using var path = GetPathFromMinMaxSetsOfPoints(canvas, minPoints, maxPoints, out var highestYPixel);

        DrawGradient(canvas, path, highestYPixel, startColor, stopColor);
    }

    /// <summary>
    /// For points (10,50) and (20,30) the path is MoveTo(10,H), LineTo(10,50), LineTo(20,30),
    /// LineTo(20,H), and the fill closes it back along the bottom; highestYPixel becomes 30. An
    /// empty list gives an empty path and highestYPixel stays at canvas.Height.
    /// </summary>
    private static Path GetPathFromPoints(Canvas canvas, IList<PointF> points, out float highestYPixel)
    {
        var linePath = new Path();
        highestYPixel = canvas.Height;
        
        for (int i = 0; i < points.Count; i++)
        {
            var x = points[i].X;
            var y = points[i].Y;

            highestYPixel = Math.Min(y, highestYPixel);
            
            if (i == 0)
            {
                linePath.MoveTo(x, canvas.Height);
            }
            
            linePath.LineTo(x, y);
            
            if (i == points.Count - 1)
            {
                linePath.LineTo(x, canvas.Height);
            }
        }
        
        return linePath;
    }

    /// <summary>
    /// The outline follows minPoints left to right, then maxPoints right to left, then returns to
    /// the first min point, so both lists should cover the same X range.
    /// </summary>
    private static Path GetPathFromMinMaxSetsOfPoints(Canvas canvas, IList<PointF> minPoints, IList<PointF> maxPoints, out float highestYPixel)
    {
        var linePath = new Path();
        highestYPixel = canvas.Height;
        
        for (int i = 0; i < minPoints.Count; i++)
        {
            var x = minPoints[i].X;
            var y = minPoints[i].Y;
            
            highestYPixel = Math.Min(y, highestYPixel);
            
            if (i == 0)
            {
                linePath.MoveTo(x, y);
            }
            
            linePath.LineTo(x, y);
        }

        for (int i = maxPoints.Count - 1; i >= 0; i--)
        {
            var x = maxPoints[i].X;
            var y = maxPoints[i].Y;

            highestYPixel = Math.Min(y, highestYPixel);
            linePath.LineTo(x, y);
        }

        // An empty minPoints list throws here because index 0 is read.
        linePath.LineTo(minPoints[0].X, minPoints[0].Y);

        return linePath;
    }
}
