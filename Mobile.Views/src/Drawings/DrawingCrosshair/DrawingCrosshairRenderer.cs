/*
 * For every selected drawing, walks its anchors. An anchor with a price gets a label on the price
 * axis, and an anchor with a time gets a label on the time axis. An anchor with both also gets
 * dashed guides from its pixel to each axis. The axis edges come from the canvas size minus the
 * axis sizes in the injected dimensions. Each label's background uses the drawing's colour, and
 * its text uses the chart background colour.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using Mobile.Views.Drawings.ShapeRenderers;

namespace Mobile.Views.Drawings.DrawingCrosshair
{
    /// <summary>
    /// For each anchor of a selected drawing: dashed guides from the anchor to the axes, and labels on the axes
    /// with the anchor's price and time (in the user's time) on the drawing's colour.
    /// </summary>
    public sealed class DrawingCrosshairRenderer
    {
        private readonly IChartDimensions _chartDimensions;

        public DrawingCrosshairRenderer(IChartDimensions chartDimensions)
        {
            _chartDimensions = chartDimensions;
        }

        public void Render(IEnumerable<IRenderingModel> renderingModels, in DrawingsRendererArgs args)
        {
            var canvas = args.PixelCanvas;
            var d = _chartDimensions;
            // The price axis is the strip along the right edge. For example, a canvas 1080 px wide
            // with a 60 px axis puts the axis's left edge at 1020.
            var yAxisLeft = canvas.Width - d.YAxisWidthInDiu.ToPixelsFloat();
            var xAxisTop = canvas.Height - d.XAxisHeightInDiu.ToPixelsFloat();
            // One guide paint is shared by all anchors: a 1 px stroke whose dash comes from the
            // dash size correction.
            var guide = new PaintKey(args.ColorConfiguration.CrosshairMeasureStroke, 1.ToPixelsFloat(), FillType.Stroke, lineType: LineType.Dash(d.DashSizeCorrection.ToPixelsFloat()));
            var textPaint = DrawingShapeRenderer.TextPaint(args.ColorConfiguration.Background, d.AnchorTextSize);
            var chart = args.PanelContext.ChartContext;
            foreach (var model in renderingModels.Where(m => m.IsSelected))
            {
                // This paint is built per drawing because each selected drawing's labels use its
                // own colour.
                var background = new PaintKey(DrawingShapeRenderer.ToArgb(model.Drawing.Color), 0, FillType.Fill, antiAlias: true);
                foreach (var anchor in DrawingAnchors.Get(model.Drawing))
                {
                    var point = args.GetAnchorPixel(anchor);
                    if (anchor.Price is double price)
                    {
                        // A guide is drawn only when the anchor has both a price and a time. An
                        // anchor with only a price still gets its price label.
                        if (anchor.DateTime.HasValue)
                            canvas.DrawLine(point.X, point.Y, yAxisLeft, point.Y, guide);
                        // Shows up to five decimals, drops trailing zeros and uses the invariant
                        // culture. For example, 1.2345600 shows as 1.23456 and 100 shows as 100.
                        var label = price.ToString("0.#####", CultureInfo.InvariantCulture);
                        DrawLabel(canvas, label, yAxisLeft + d.AnchorLeftOffsetInDiu.ToPixelsFloat(), point.Y, false, background, textPaint);
                    }
                    if (anchor.DateTime is DateTime time)
                    {
                        if (anchor.Price.HasValue)
                            canvas.DrawLine(point.X, point.Y, point.X, xAxisTop, guide);
                        // The anchor time is shifted by the user's offset before formatting, so
                        // 14:30 with an offset of +3 h shows as 17:30. The invariant culture keeps
                        // the month names in English.
                        var label = (time + chart.DateTimeTransformationCalculator.UserTimeOffset()).ToString("dd MMM HH:mm", CultureInfo.InvariantCulture);
                        DrawLabel(canvas, label, point.X, xAxisTop + d.AnchorTopOffsetInDiu.ToPixelsFloat(), true, background, textPaint);
                    }
                }
            }
        }

        /// <summary>A rounded label: on the price axis it starts at x and is centred on y; on the time axis it is centred on x and starts at y.</summary>
        private void DrawLabel(IPixelCanvas canvas, string text, float x, float y, bool onTimeAxis, in PaintKey background, in PaintKey textPaint)
        {
            var d = _chartDimensions;
            var textBounds = canvas.GetMaxTextBounds(text, textPaint);
            // The box is the measured text plus padding on both sides.
            var width = textBounds.Width + 2 * d.AnchorHorizontalPaddingInDiu.ToPixelsFloat();
            var height = textBounds.Height + 2 * d.AnchorVerticalPaddingInDiu.ToPixelsFloat();
            // On the time axis the box is centred on x, and on the price axis it starts at x. For
            // example, a box 40 px wide at x = 500 spans 480 to 520 on the time axis and 500 to
            // 540 on the price axis.
            var left = onTimeAxis ? x - width / 2 : x;
            var top = onTimeAxis ? y : y - height / 2;
            canvas.DrawRoundRect(Bounds.CreateByCoordinateAndSize(left, top, width, height), d.AnchorCornerRadiusInDiu.ToPixelsFloat(), background);
            // Subtracting the bounds' Top places the top of the text on the top padding. For
            // example, a box top of 300, padding of 4 and a Top of -12 draw the text at y 316.
            canvas.DrawText(text, left + d.AnchorHorizontalPaddingInDiu.ToPixelsFloat(), top + d.AnchorVerticalPaddingInDiu.ToPixelsFloat() - textBounds.Top, textPaint);
        }
    }
}
