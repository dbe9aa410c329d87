/*
 * Draws polylines as strokes using shared anti-aliased paints from PaintCache. The point-list
 * overload builds a path from the points and passes it to the path overload.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Chart;
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Views.Canvas;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Extensions;

public static class CanvasDrawStrokeExtensions
{
    public static void DrawStroke(this Canvas canvas, Path strokePath, Color color)
    {
        // This paint is shared from the cache and uses the default line width, so it must not be
        // altered.
        var strokePaint = PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(color);
        canvas.DrawPath(strokePath, strokePaint);
    }
    
    public static void DrawStroke(this Canvas canvas, IList<PointF> points, Color color)
    {
        using var linePath = new Path();
        
        // The first point opens the path with MoveTo and every later point adds a segment. An
        // empty list draws nothing.
        for (int i = 0; i < points.Count; i++)
        {
            var x = points[i].X;
            var y = points[i].Y;
            
            if (i == 0)
            {
                linePath.MoveTo(x, y);
            }
            else
            {
                linePath.LineTo(x, y);
            }
        }
        
        canvas.DrawStroke(linePath, color);
    }
}
