/*
 * Declares the surface that the chart's drawers paint on. Every shape is given in pixels together
 * with a PaintKey that describes its paint by value. The canvas reports its size and measures
 * text, so drawers can place axis labels and extend lines past its edges.
 */
using System.Collections.Generic;
using Common.Domain.Drawings.Geometry;
using Common.Domain.Geometry;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// A surface the chart's platform-neutral drawers draw on in pixels, with paints described by keys.
    /// </summary>
    public interface IPixelCanvas
    {
        /// <summary>
        /// Drawers subtract the axis sizes from Width and Height to find where the price and time
        /// axes begin, and they use both to work out how far to extend lines.
        /// </summary>
        float Width { get; }

        float Height { get; }

        void DrawLine(float x0, float y0, float x1, float y1, in PaintKey paintKey);

        void DrawPath(PointF[] points, in PaintKey paintKey);

        void DrawClosedPath(PointF[] points, in PaintKey paintKey);

        void DrawMultiPath(IReadOnlyCollection<PointF[]> pointsCollection, in PaintKey paintKey);

        void DrawCircle(float x, float y, float radius, in PaintKey paintKey);

        void DrawComplexPath(IReadOnlyCollection<ISegment<PixelCoordinates>> segments, in PaintKey paintKey);

        void DrawArcs(IReadOnlyCollection<ArcSegment> segments, in PaintKey paintKey);

        void DrawText(string text, float x, float y, in PaintKey paintKey);

        void DrawTextMultiline(string text, Bounds bounds, in PaintKey paintKey);

        /// <summary>
        /// DrawLabel sizes a label's box from these bounds plus padding. It then subtracts Top from
        /// the box's padded top to get the y that it passes to DrawText.
        /// </summary>
        Bounds GetMaxTextBounds(string text, in PaintKey paintKey);

        void DrawRoundRect(in Bounds bounds, float cornerRadius, in PaintKey paintKey);

        void DrawRect(in Bounds bounds, in PaintKey paintKey);

        void FillBetweenArcs(float x, float y, float innerRadius, float radius, bool positive, in PaintKey paintKey);

        void DrawGradient(PointF[] points, Argb gradientStartArgb, Argb gradientStopArgb);

        /// <summary>The area shapes may lie in and still be drawn.</summary>
        Bounds GetBounds();
    }
}
