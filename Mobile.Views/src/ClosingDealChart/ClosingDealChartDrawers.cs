using System;
using System.Collections.Generic;
using Common.Domain.Traders;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.Views.Canvas;

namespace Mobile.Views.ClosingDealChart
{
    /// <summary>The line from a deal's opening point to its closing point, over a lighter halo as wide as half a bar.</summary>
    public static class ClosingDealChartLineDrawer
    {
        public static void Draw(float barSpace, IPixelCanvas canvas, PointF[] points, Argb color, Argb haloColor)
        {
            if (points.Length < 2)
                return;
            canvas.DrawPath(points, new PaintKey(haloColor, Math.Max(barSpace / 2, 2f), antiAlias: true));
            canvas.DrawPath(points, new PaintKey(color, 2f, antiAlias: true));
        }
    }

    /// <summary>A triangle at each of the deal's points: pointing up where it bought, down where it sold.</summary>
    public static class ClosingDealChartTrianglesDrawer
    {
        public static void Draw(IReadOnlyList<IClosingDealChartPointViewModel> points, PointF[] pixels, IPixelCanvas canvas, Argb color, Argb outlineColor, float barSpace)
        {
            var half = Math.Max(barSpace, 6f) / 2;
            for (var i = 0; i < points.Count && i < pixels.Length; i++)
            {
                var p = pixels[i];
                var tip = points[i].TradeSide == TradeSide.Buy ? -half : half;
                var triangle = new[] { new PointF(p.X, p.Y), new PointF(p.X - half, p.Y - tip), new PointF(p.X + half, p.Y - tip) };
                canvas.DrawClosedPath(triangle, new PaintKey(color, 0f, FillType.Fill, antiAlias: true));
                canvas.DrawClosedPath(triangle, new PaintKey(outlineColor, 1f, antiAlias: true));
            }
        }
    }
}
