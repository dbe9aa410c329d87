/*
 * Turns one domain drawing into canvas calls. Render first resolves the points a shape needs to
 * pixels through Pixels, and the shape is drawn only when every one of those points resolves. A
 * type switch then draws the shape with paints built by LinePaint, FillPaint and TextPaint. Lines
 * that must reach past the canvas go through the private DrawLine, which lengthens them by twice
 * the canvas width plus height. Fibonacci and pitchfork levels are filtered by Displayed and each
 * uses its own paint. LinePaint, TextPaint and ToArgb are public, and the other drawing renderers
 * reuse them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.Geometry;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Geometry;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    /// <summary>Draws the highlighted point of a selected drawing.</summary>
    public interface IActiveDotRenderer
    {
        void Render(in DrawingsRendererArgs drawingArgs, PixelCoordinates point, Argb argb);
    }

    /// <summary>
    /// Draws one drawing in pixels: its lines in its colour, width and dash, its fill at its opacity, its levels
    /// (each with its own line settings) and, where it is asked for, the prices of the levels and the angle of a line.
    /// </summary>
    public static class DrawingShapeRenderer
    {
        public static void Render(IMainThreadDrawing drawing, in DrawingsRendererArgs args, int dashSizeCorrection)
        {
            var canvas = args.PixelCanvas;
            var line = LinePaint(drawing.Color, drawing.LineWidth, drawing.LineDash, dashSizeCorrection);
            switch (drawing)
            {
                // The first matching case wins. A drawing of an unlisted type, or one whose needed
                // points do not all resolve, draws nothing.
                case IHorizontalLine horizontal when horizontal.Price is double price:
                    var y = args.GetY(price);
                    // The line spans the full canvas width, including the axis area.
                    canvas.DrawLine(0, y, canvas.Width, y, line);
                    break;
                case IVerticalLine vertical when vertical.DateTime is DateTime time:
                    var x = args.GetX(time);
                    canvas.DrawLine(x, 0, x, canvas.Height, line);
                    break;
                case IMainThreadBeam beam when Pixels(args, out var p, beam.StartPoint, beam.EndPoint):
                    var extend = beam.ExtendToInfinity;
                    // A ray always extends forwards and never backwards. Other beams extend both
                    // ways only when ExtendToInfinity is set, and are otherwise plain segments.
                    DrawLine(canvas, p[0], p[1], extend && beam is not IMainThreadRay, extend || beam is IMainThreadRay, line);
                    if (beam is IMainThreadArrowLine)
                        DrawArrowHead(canvas, p[0], p[1], drawing.LineWidth, line);
                    if (beam.ShowAngle)
                        DrawAngle(canvas, p[0], p[1], drawing.Color);
                    break;
                case IMainThreadEquidistantPriceChannel channel when Pixels(args, out var p, channel.StartPoint, channel.EndPoint):
                    // The offset is the pixel distance that the channel's price distance covers,
                    // measured at the start point. For example, a start at y 400 whose price plus
                    // the distance maps to y 340 gives an offset of -60. The same offset is
                    // applied at both ends.
                    var offset = args.GetY(channel.StartPoint.Price.Value + channel.Distance) - p[0].Y;
                    var extendChannel = channel.ExtendToInfinity;
                    DrawLine(canvas, p[0], p[1], extendChannel, extendChannel, line);
                    DrawLine(canvas, Shift(p[0], 0, offset), Shift(p[1], 0, offset), extendChannel, extendChannel, line);
                    // The middle line lies halfway between the two channel lines. It is always 1
                    // px wide and dashed, because its dash is at least one step.
                    DrawLine(canvas, Shift(p[0], 0, offset / 2), Shift(p[1], 0, offset / 2), extendChannel, extendChannel,
                        LinePaint(drawing.Color, 1, Math.Max(1, drawing.LineDash), dashSizeCorrection));
                    if (channel.ShowAngle)
                        DrawAngle(canvas, p[0], p[1], drawing.Color);
                    break;
                case IMainThreadRectangle rectangle when Pixels(args, out var p, rectangle.TopLeftPoint, rectangle.BottomRightPoint):
                    // BoundsOf orders the coordinates, so the rectangle is the same whichever two
                    // opposite corners the points are.
                    var bounds = BoundsOf(p[0], p[1]);
                    // The fill is drawn first and the outline second, so the border lies over the
                    // fill.
                    canvas.DrawRect(bounds, FillPaint(drawing.Color, rectangle.OpacityPercent));
                    canvas.DrawRect(bounds, line);
                    break;
                case IMainThreadEllipse ellipse when Pixels(args, out var p, ellipse.TopLeftPoint, ellipse.BottomRightPoint):
                    // A single arc from 0 to 2π gives a full ellipse centred between the corners,
                    // with half the corner distances as radii. For example, corners at (100,100)
                    // and (300,200) give a centre of (200,150) and radii of 100 and 50.
                    var arcs = new[] { new ArcSegment(new Ellipse(Middle(p[0], p[1]), Math.Abs(p[1].X - p[0].X) / 2, Math.Abs(p[1].Y - p[0].Y) / 2), 0, 2 * Math.PI) };
                    canvas.DrawArcs(arcs, FillPaint(drawing.Color, ellipse.OpacityPercent));
                    canvas.DrawArcs(arcs, line);
                    break;
                case IMainThreadTriangle triangle when Pixels(args, out var p, triangle.PointA, triangle.PointB, triangle.PointC):
                    var corners = p.Select(ToPointF).ToArray();
                    canvas.DrawClosedPath(corners, FillPaint(drawing.Color, triangle.OpacityPercent));
                    canvas.DrawClosedPath(corners, line);
                    break;
                case IMainThreadText text when Pixels(args, out var p, text.TopLeftPoint):
                    // Only the top-left corner is a chart point. The box size is a fixed dp size
                    // converted to pixels.
                    var box = Bounds.CreateByCoordinateAndSize(p[0].X, p[0].Y, ((float)text.WidthInDp).ToPixelsFloat(), ((float)text.HeightInDp).ToPixelsFloat());
                    canvas.DrawRect(box, FillPaint(text.BackgroundColor, text.BackgroundColorOpacityPercent));
                    // A null text is drawn as an empty string. The text and its background each
                    // have their own opacity.
                    canvas.DrawTextMultiline(text.Text ?? string.Empty, box, new PaintKey(WithOpacity(text.TextColor, text.TextColorOpacityPercent), 0, FillType.Fill,
                        antiAlias: true, textSize: text.TextSize.ToPixelsFloat(), italic: text.IsItalic));
                    break;
                case IMainThreadFibonacciRetracement fibonacci when Pixels(args, out var p, fibonacci.StartPoint, fibonacci.EndPoint):
                    var start = fibonacci.StartPoint.Price.Value;
                    var end = fibonacci.EndPoint.Price.Value;
                    DrawLine(canvas, p[0], p[1], false, false, LinePaint(drawing.Color, 1, Math.Max(1, drawing.LineDash), dashSizeCorrection));
                    foreach (var level in Displayed(fibonacci.Levels))
                    {
                        // Percentage 0 is the end price and 1 is the start price. For example,
                        // start 100, end 200 and level 0.618 give 200 + (-100 × 0.618) = 138.2.
                        var levelPrice = end + (start - end) * level.Percentage;
                        // Level lines span only the horizontal range between the two points,
                        // whichever one lies further left.
                        DrawHorizontalLevel(args, Math.Min(p[0].X, p[1].X), Math.Max(p[0].X, p[1].X), levelPrice, level, fibonacci.ShowPrices, dashSizeCorrection);
                    }
                    break;
                case IMainThreadFibonacciExpansion expansion when Pixels(args, out var p, expansion.APoint, expansion.BPoint, expansion.CPoint):
                    // The A-B-C path is drawn open, 1 px wide and dashed.
                    canvas.DrawPath(p.Select(ToPointF).ToArray(), LinePaint(drawing.Color, 1, Math.Max(1, drawing.LineDash), dashSizeCorrection));
                    // Levels project the move from A to B onward from C. For example, A 100, B
                    // 150, C 120 and level 1.618 give 120 + 50 × 1.618 = 200.9. Each level line
                    // starts at C and is as wide as the horizontal distance from A to B.
                    var move = expansion.BPoint.Price.Value - expansion.APoint.Price.Value;
                    foreach (var level in Displayed(expansion.Levels))
                        DrawHorizontalLevel(args, p[2].X, p[2].X + Math.Abs(p[1].X - p[0].X), expansion.CPoint.Price.Value + move * level.Percentage, level, expansion.ShowPrices, dashSizeCorrection);
                    break;
                case IMainThreadFibonacciArc arc when Pixels(args, out var p, arc.StartPoint, arc.EndPoint):
                    DrawLine(canvas, p[0], p[1], false, false, LinePaint(drawing.Color, 1, Math.Max(1, drawing.LineDash), dashSizeCorrection));
                    var distance = Distance(p[0], p[1]);
                    // The arcs open away from the start: upwards when the start lies above the end.
                    var upwards = p[0].Y < p[1].Y;
                    foreach (var level in Displayed(arc.Levels))
                    {
                        var radius = distance * level.Percentage;
                        // The arcs are centred on the end point, and each radius is the
                        // start-to-end distance times the level, so 200 px × 0.5 gives 100 px. The
                        // angles run from π to 2π when upwards and from 0 to π otherwise.
                        canvas.DrawArcs(new[] { new ArcSegment(new Ellipse(p[1], radius, radius), upwards ? Math.PI : 0, upwards ? 2 * Math.PI : Math.PI) },
                            LinePaint(level.Color, level.LineWidth, level.LineDash, dashSizeCorrection));
                    }
                    break;
                case IMainThreadFibonacciFan fan when Pixels(args, out var p, fan.StartPoint, fan.EndPoint):
                    canvas.DrawRect(BoundsOf(p[0], p[1]), FillPaint(drawing.Color, fan.OpacityPercent));
                    // Each price level ray aims at the end's x, at that fraction of the height
                    // from start to end, and extends forwards only. For example, a start y of 100,
                    // an end y of 300 and level 0.5 aim at y 200.
                    foreach (var level in Displayed(fan.PriceLevels))
                        DrawLine(canvas, p[0], new PixelCoordinates(p[1].X, p[0].Y + (p[1].Y - p[0].Y) * (float)level.Percentage), false, true,
                            LinePaint(level.Color, level.LineWidth, level.LineDash, dashSizeCorrection));
                    // Each time level ray aims at the end's y, at that fraction of the horizontal
                    // distance from start to end.
                    foreach (var level in Displayed(fan.TimeLevels))
                        DrawLine(canvas, p[0], new PixelCoordinates(p[0].X + (p[1].X - p[0].X) * (float)level.Percentage, p[1].Y), false, true,
                            LinePaint(level.Color, level.LineWidth, level.LineDash, dashSizeCorrection));
                    break;
                case IMainThreadFibonacciTimezones timezones when Pixels(args, out var p, timezones.StartPoint, timezones.EndPoint):
                    foreach (var level in Displayed(timezones.Levels))
                    {
                        // Each level is a full-height vertical line at that multiple of the
                        // start-to-end width. For example, start x 100, end x 150 and level 2 give
                        // x 200.
                        var levelX = p[0].X + (p[1].X - p[0].X) * (float)level.Percentage;
                        canvas.DrawLine(levelX, 0, levelX, canvas.Height, LinePaint(level.Color, level.LineWidth, level.LineDash, dashSizeCorrection));
                    }
                    break;
                case IMainThreadPitchfork pitchfork when Pixels(args, out var p, pitchfork.PointA, pitchfork.PointB, pitchfork.PointC):
                    DrawPitchfork(canvas, pitchfork, p, line, dashSizeCorrection);
                    break;
            }
        }

        /// <summary>
        /// The median runs from the origin through the middle of B and C; the tines are its parallels through B and C.
        /// Schiff moves the origin halfway to B in price, the modified Schiff halfway to B in both coordinates.
        /// </summary>
        private static void DrawPitchfork(IPixelCanvas canvas, IMainThreadPitchfork pitchfork, PixelCoordinates[] p, in PaintKey line, int dashSizeCorrection)
        {
            var (a, b, c) = (p[0], p[1], p[2]);
            var origin = pitchfork.PitchforkType switch
            {
                PitchforkType.Schiff => new PixelCoordinates(a.X, (a.Y + b.Y) / 2),
                PitchforkType.ModifiedSchiff => Middle(a, b),
                _ => a
            };
            var middle = Middle(b, c);
            // This is the direction of the median. The tines and level lines reuse it, so all of
            // them stay parallel.
            var (dx, dy) = (middle.X - origin.X, middle.Y - origin.Y);
            // B and C are joined by a plain segment that is not extended.
            canvas.DrawLine(b.X, b.Y, c.X, c.Y, line);
            // The median and the tines extend forwards only, away from their start points.
            DrawLine(canvas, origin, middle, false, true, line);
            DrawLine(canvas, b, Shift(b, dx, dy), false, true, line);
            DrawLine(canvas, c, Shift(c, dx, dy), false, true, line);
            foreach (var level in Displayed(pitchfork.Levels))
            {
                var paint = LinePaint(level.Color, level.LineWidth, level.LineDash, dashSizeCorrection);
                foreach (var side in new[] { b, c })
                {
                    // Each level line starts on the B-C segment at that fraction of the way from
                    // the middle towards B and towards C, so every level gives two lines. For
                    // example, level 0.5 starts halfway between the middle and each tine.
                    var start = Shift(middle, (side.X - middle.X) * (float)level.Percentage, (side.Y - middle.Y) * (float)level.Percentage);
                    DrawLine(canvas, start, Shift(start, dx, dy), false, true, paint);
                }
            }
        }

        private static void DrawHorizontalLevel(in DrawingsRendererArgs args, float left, float right, double price, IDrawingLevel level, bool showPrice, int dashSizeCorrection)
        {
            var y = args.GetY(price);
            args.PixelCanvas.DrawLine(left, y, right, y, LinePaint(level.Color, level.LineWidth, level.LineDash, dashSizeCorrection));
            if (showPrice)
                args.PixelCanvas.DrawText($"{level.Percentage * 100:0.#}% ({price.ToString("0.#####", CultureInfo.InvariantCulture)})", left, y - 2.ToPixelsFloat(),
                    TextPaint(ToArgb(level.Color)));
        }

        private static void DrawArrowHead(IPixelCanvas canvas, PixelCoordinates from, PixelCoordinates to, int lineWidth, in PaintKey line)
        {
            var length = Distance(from, to);
            // A zero-length line has no direction, and the unit vector below would divide by zero,
            // so no head is drawn.
            if (length <= 0)
                return;
            // The head grows with the line width: width 2 gives 4 + 4 = 8 units before
            // ToPixelsFloat, and widths below 1 count as 1.
            var size = (4 + 2 * Math.Max(1, lineWidth)).ToPixelsFloat();
            var (ux, uy) = ((to.X - from.X) / length, (to.Y - from.Y) / length);
            // back is the point that lies size units behind the tip along the line. The two wings
            // sit half of size to either side of back, perpendicular to the line, and the open
            // path runs from one wing through the tip to the other.
            var back = Shift(to, -ux * size, -uy * size);
            canvas.DrawPath(new[] { ToPointF(Shift(back, -uy * size / 2, ux * size / 2)), ToPointF(to), ToPointF(Shift(back, uy * size / 2, -ux * size / 2)) }, line);
        }

        /// <summary>The line's angle to the horizontal in degrees (upwards positive), written by its start.</summary>
        private static void DrawAngle(IPixelCanvas canvas, PixelCoordinates from, PixelCoordinates to, Color color)
        {
            // The y difference is flipped because pixel y grows downwards, so a line rising to the
            // right gives a positive angle. For example, (0,100) to (100,0) gives 45°.
            var degrees = Math.Atan2(from.Y - to.Y, to.X - from.X) * 180 / Math.PI;
            canvas.DrawText(degrees.ToString("0.#", CultureInfo.InvariantCulture) + "°", from.X + 4.ToPixelsFloat(), from.Y - 4.ToPixelsFloat(), TextPaint(ToArgb(color)));
        }

        /// <summary>A segment, lengthened past the canvas on either end when asked.</summary>
        private static void DrawLine(IPixelCanvas canvas, PixelCoordinates from, PixelCoordinates to, bool extendBackwards, bool extendForwards, in PaintKey paint)
        {
            var length = Distance(from, to);
            // A zero-length segment has no direction, so it is drawn as it is even when extension
            // is asked for.
            if (length > 0 && (extendBackwards || extendForwards))
            {
                // Twice the width plus the height is longer than the canvas diagonal, so an
                // extended end always lands outside the canvas. For example, a canvas of 1000 by
                // 600 extends each end by 3200 px.
                var reach = (canvas.Width + canvas.Height) * 2;
                var (ux, uy) = ((to.X - from.X) / length, (to.Y - from.Y) / length);
                if (extendBackwards)
                    from = Shift(from, -ux * reach, -uy * reach);
                if (extendForwards)
                    to = Shift(to, ux * reach, uy * reach);
            }
            canvas.DrawLine(from.X, from.Y, to.X, to.Y, paint);
        }

        /// <summary>
        /// Stops at the first point that has no pixel and returns false, which leaves the array
        /// only partly filled. The when clauses in Render use the array only when this returns
        /// true.
        /// </summary>
        private static bool Pixels(in DrawingsRendererArgs args, out PixelCoordinates[] pixels, params IPoint[] points)
        {
            pixels = new PixelCoordinates[points.Length];
            for (var i = 0; i < points.Length; i++)
            {
                if (args.GetPixel(points[i]) is not PixelCoordinates pixel)
                    return false;
                pixels[i] = pixel;
            }
            return true;
        }

        /// <summary>
        /// A null level array counts as empty, and levels that are not displayed are skipped.
        /// </summary>
        private static IEnumerable<IDrawingLevel> Displayed(IDrawingLevel[] levels) => levels?.Where(l => l.IsDisplayed) ?? Enumerable.Empty<IDrawingLevel>();

        /// <summary>
        /// The width is at least 1 before conversion. A positive dash is multiplied by the
        /// correction, so dash 2 with correction 3 gives dashes of 6 units, and 0 or less gives a
        /// solid line.
        /// </summary>
        public static PaintKey LinePaint(Color color, int lineWidth, int lineDash, int dashSizeCorrection) =>
            new(ToArgb(color), Math.Max(1, lineWidth).ToPixelsFloat(), FillType.Stroke, antiAlias: true,
                lineType: lineDash > 0 ? LineType.Dash((lineDash * dashSizeCorrection).ToPixelsFloat()) : LineType.Solid());

        private static PaintKey FillPaint(Color color, int opacityPercent) => new(WithOpacity(color, opacityPercent), 0, FillType.Fill, antiAlias: true);

        public static PaintKey TextPaint(Argb color, float textSizeInDiu = 10) => new(color, 0, FillType.Fill, antiAlias: true, textSize: textSizeInDiu.ToPixelsFloat());

        public static Argb ToArgb(Color color) => Argb.From(color.A, color.R, color.G, color.B);

        /// <summary>
        /// Scales the colour's own alpha by the percentage in integer arithmetic. For example,
        /// alpha 255 at 40% gives 10200 / 100 = 102. The clamp keeps the result within a byte when
        /// the percentage is above 100 or below 0.
        /// </summary>
        private static Argb WithOpacity(Color color, int opacityPercent) =>
            Argb.From((byte)Math.Clamp(color.A * opacityPercent / 100, 0, 255), color.R, color.G, color.B);

        private static Bounds BoundsOf(PixelCoordinates a, PixelCoordinates b) =>
            Bounds.CreateByRectCoordinates(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));

        private static PixelCoordinates Middle(PixelCoordinates a, PixelCoordinates b) => new((a.X + b.X) / 2, (a.Y + b.Y) / 2);

        private static PixelCoordinates Shift(PixelCoordinates p, float dx, float dy) => new(p.X + dx, p.Y + dy);

        private static float Distance(PixelCoordinates a, PixelCoordinates b) => (float)Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));

        private static PointF ToPointF(PixelCoordinates p) => new(p.X, p.Y);
    }
}
