/*
 * Turns a live chart drawing into a persistable memento, holding either its style alone or its
 * style plus its position. CopySettings pattern-matches the drawing against a fixed set of drawing
 * interfaces and builds the matching memento with color, line, magnet, opacity and level settings.
 * CopySettingsAndPoints first calls CopySettings, then runs a second type switch that casts the
 * result back to the expected memento type and fills in points, prices, times or sizes. The two
 * switches must map each drawing to the same memento type, because the second one depends on that
 * cast. Level lists are snapshotted into arrays, and points are copied field by field.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Extensions;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;

#endregion

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Registered as a single shared instance in the container. The class has no fields, so calls
    /// do not affect each other through shared state.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICopyDrawingSettingsService))]
    public sealed class CopyDrawingSettingsService : ICopyDrawingSettingsService
    {
        /// <summary>
        /// Returns a memento with appearance and behavior settings but no coordinates. Each case
        /// reads the properties of the matched interface and converts colors with ToColorMemento.
        /// Which properties are copied differs per drawing type, so a setting added to one drawing
        /// type has to be added to its case here.
        /// </summary>
        public DrawingMemento CopySettings(IMainThreadDrawing originalMainThreadDrawing)
        {
            // Cases are tested top to bottom and the first matching interface wins. If a drawing
            // implements more than one of these interfaces, moving a case changes which memento is
            // produced. A null argument matches no type pattern and reaches the default branch.
            switch (originalMainThreadDrawing)
            {
                // Ray, arrow line and trend line copy the same seven properties and differ only in
                // the memento type created.
                case IMainThreadRay mainThreadRay:
                    return new RayMemento
                    {
                        SymbolName = mainThreadRay.SymbolName,
                        Color = mainThreadRay.Color.ToColorMemento(),
                        LineDash = mainThreadRay.LineDash,
                        LineWidth = mainThreadRay.LineWidth,
                        ExtendToInfinity = mainThreadRay.ExtendToInfinity,
                        ShowAngle = mainThreadRay.ShowAngle,
                        MagnetType = mainThreadRay.MagnetType
                    };
                case IMainThreadArrowLine mainThreadArrowLine:
                    return new ArrowLineMemento
                    {
                        SymbolName = mainThreadArrowLine.SymbolName,
                        Color = mainThreadArrowLine.Color.ToColorMemento(),
                        LineDash = mainThreadArrowLine.LineDash,
                        LineWidth = mainThreadArrowLine.LineWidth,
                        ExtendToInfinity = mainThreadArrowLine.ExtendToInfinity,
                        ShowAngle = mainThreadArrowLine.ShowAngle,
                        MagnetType = mainThreadArrowLine.MagnetType
                    };
                case IMainThreadTrendLine mainThreadTrendLine:
                    return new TrendLineMemento
                    {
                        SymbolName = mainThreadTrendLine.SymbolName,
                        Color = mainThreadTrendLine.Color.ToColorMemento(),
                        LineDash = mainThreadTrendLine.LineDash,
                        LineWidth = mainThreadTrendLine.LineWidth,
                        ExtendToInfinity = mainThreadTrendLine.ExtendToInfinity,
                        ShowAngle = mainThreadTrendLine.ShowAngle,
                        MagnetType = mainThreadTrendLine.MagnetType
                    };
                // The channel's Distance is not copied here, only in CopySettingsAndPoints, so a
                // settings-only copy of a channel carries no Distance from the original.
                case IMainThreadEquidistantPriceChannel mainThreadEquidistantPriceChannel:
                    return new EquidistantPriceChannelMemento
                    {
                        SymbolName = mainThreadEquidistantPriceChannel.SymbolName,
                        Color = mainThreadEquidistantPriceChannel.Color.ToColorMemento(),
                        LineDash = mainThreadEquidistantPriceChannel.LineDash,
                        LineWidth = mainThreadEquidistantPriceChannel.LineWidth,
                        ExtendToInfinity = mainThreadEquidistantPriceChannel.ExtendToInfinity,
                        ShowAngle = mainThreadEquidistantPriceChannel.ShowAngle,
                        MagnetType = mainThreadEquidistantPriceChannel.MagnetType
                    };
                // Retracement and expansion also carry ShowPrices, an opacity value and a level
                // list. The list is converted into a new array, so adding or removing levels on
                // the drawing afterwards does not change this memento.
                case IMainThreadFibonacciRetracement mainThreadFibonacciRetracement:
                    return new FibonacciRetracementMemento
                    {
                        SymbolName = mainThreadFibonacciRetracement.SymbolName,
                        Color = mainThreadFibonacciRetracement.Color.ToColorMemento(),
                        LineDash = mainThreadFibonacciRetracement.LineDash,
                        LineWidth = mainThreadFibonacciRetracement.LineWidth,
                        ShowPrices = mainThreadFibonacciRetracement.ShowPrices,
                        MagnetType = mainThreadFibonacciRetracement.MagnetType,
                        OpacityPercent = mainThreadFibonacciRetracement.OpacityPercent,
                        Levels = GetDrawingLevelMementoes(mainThreadFibonacciRetracement.Levels)
                    };
                // Same fields as the retracement case; the three anchor points differ and are
                // handled only in CopySettingsAndPoints.
                case IMainThreadFibonacciExpansion mainThreadFibonacciExpansion:
                    return new FibonacciExpansionMemento
                    {
                        SymbolName = mainThreadFibonacciExpansion.SymbolName,
                        Color = mainThreadFibonacciExpansion.Color.ToColorMemento(),
                        LineDash = mainThreadFibonacciExpansion.LineDash,
                        LineWidth = mainThreadFibonacciExpansion.LineWidth,
                        ShowPrices = mainThreadFibonacciExpansion.ShowPrices,
                        MagnetType = mainThreadFibonacciExpansion.MagnetType,
                        OpacityPercent = mainThreadFibonacciExpansion.OpacityPercent,
                        Levels = GetDrawingLevelMementoes(mainThreadFibonacciExpansion.Levels)
                    };
                // Horizontal and vertical lines have no opacity, extend or angle options. Their
                // single coordinate, a price or a time, is set later by CopySettingsAndPoints.
                case IHorizontalLine horizontalLine:
                    return new HorizontalLineMemento
                    {
                        SymbolName = horizontalLine.SymbolName,
                        Color = horizontalLine.Color.ToColorMemento(),
                        LineDash = horizontalLine.LineDash,
                        LineWidth = horizontalLine.LineWidth,
                        MagnetType = horizontalLine.MagnetType
                    };
                // Text keeps three separate colors (text, background and the general Color), each
                // converted on its own, with opacity values for the text, the background and the
                // whole drawing. Its content, bold and italic flags, font size and size in dp are
                // also copied.
                case IMainThreadText mainThreadText:
                    return new TextMemento
                    {
                        SymbolName = mainThreadText.SymbolName,
                        Text = mainThreadText.Text,
                        TextSize = mainThreadText.TextSize,
                        TextColorOpacityPercent = mainThreadText.TextColorOpacityPercent,
                        TextColor = mainThreadText.TextColor.ToColorMemento(),
                        IsBold = mainThreadText.IsBold,
                        IsItalic = mainThreadText.IsItalic,
                        BackgroundColorOpacityPercent = mainThreadText.BackgroundColorOpacityPercent,
                        BackgroundColor = mainThreadText.BackgroundColor.ToColorMemento(),
                        Color = mainThreadText.Color.ToColorMemento(),
                        OpacityPercent = mainThreadText.OpacityPercent,
                        WidthInDp = mainThreadText.WidthInDp,
                        HeightInDp = mainThreadText.HeightInDp
                    };
                // Ellipse, rectangle and triangle share the same six settings: symbol, color,
                // dash, width, opacity and magnet.
                case IMainThreadEllipse mainThreadEllipse:
                    return new EllipseMemento
                    {
                        SymbolName = mainThreadEllipse.SymbolName,
                        Color = mainThreadEllipse.Color.ToColorMemento(),
                        LineDash = mainThreadEllipse.LineDash,
                        LineWidth = mainThreadEllipse.LineWidth,
                        OpacityPercent = mainThreadEllipse.OpacityPercent,
                        MagnetType = mainThreadEllipse.MagnetType
                    };
                case IMainThreadRectangle mainThreadRectangle:
                    return new RectangleMemento
                    {
                        SymbolName = mainThreadRectangle.SymbolName,
                        Color = mainThreadRectangle.Color.ToColorMemento(),
                        LineDash = mainThreadRectangle.LineDash,
                        LineWidth = mainThreadRectangle.LineWidth,
                        OpacityPercent = mainThreadRectangle.OpacityPercent,
                        MagnetType = mainThreadRectangle.MagnetType
                    };
                // Same five properties as the horizontal line case. The time position is added
                // only by CopySettingsAndPoints.
                case IVerticalLine verticalLine:
                    return new VerticalLineMemento
                    {
                        SymbolName = verticalLine.SymbolName,
                        Color = verticalLine.Color.ToColorMemento(),
                        LineDash = verticalLine.LineDash,
                        LineWidth = verticalLine.LineWidth,
                        MagnetType = verticalLine.MagnetType
                    };
                case IMainThreadTriangle mainThreadTriangle:
                    return new TriangleMemento
                    {
                        SymbolName = mainThreadTriangle.SymbolName,
                        Color = mainThreadTriangle.Color.ToColorMemento(),
                        LineDash = mainThreadTriangle.LineDash,
                        LineWidth = mainThreadTriangle.LineWidth,
                        OpacityPercent = mainThreadTriangle.OpacityPercent,
                        MagnetType = mainThreadTriangle.MagnetType
                    };
                // PitchforkType is the only setting specific to this case. Its levels go through
                // the same snapshot helper as the Fibonacci drawings.
                case IMainThreadPitchfork mainThreadPitchfork:
                    return new PitchforkMemento
                    {
                        SymbolName = mainThreadPitchfork.SymbolName,
                        Color = mainThreadPitchfork.Color.ToColorMemento(),
                        LineDash = mainThreadPitchfork.LineDash,
                        LineWidth = mainThreadPitchfork.LineWidth,
                        PitchforkType = mainThreadPitchfork.PitchforkType,
                        MagnetType = mainThreadPitchfork.MagnetType,
                        OpacityPercent = mainThreadPitchfork.OpacityPercent,
                        Levels = GetDrawingLevelMementoes(mainThreadPitchfork.Levels)
                    };
                // The arc has levels and opacity but, unlike retracement, expansion and fan, no
                // ShowPrices.
                case IMainThreadFibonacciArc mainThreadFibonacciArc:
                    return new FibonacciArcMemento
                    {
                        SymbolName = mainThreadFibonacciArc.SymbolName,
                        Color = mainThreadFibonacciArc.Color.ToColorMemento(),
                        LineDash = mainThreadFibonacciArc.LineDash,
                        LineWidth = mainThreadFibonacciArc.LineWidth,
                        OpacityPercent = mainThreadFibonacciArc.OpacityPercent,
                        MagnetType = mainThreadFibonacciArc.MagnetType,
                        Levels = GetDrawingLevelMementoes(mainThreadFibonacciArc.Levels)
                    };
                // The fan keeps two independent level lists, one for price and one for time. Each
                // is converted separately, so an empty list on one side yields an empty array on
                // that side only.
                case IMainThreadFibonacciFan mainThreadFibonacciFan:
                    return new FibonacciFanMemento
                    {
                        SymbolName = mainThreadFibonacciFan.SymbolName,
                        Color = mainThreadFibonacciFan.Color.ToColorMemento(),
                        LineDash = mainThreadFibonacciFan.LineDash,
                        LineWidth = mainThreadFibonacciFan.LineWidth,
                        OpacityPercent = mainThreadFibonacciFan.OpacityPercent,
                        MagnetType = mainThreadFibonacciFan.MagnetType,
                        ShowPrices = mainThreadFibonacciFan.ShowPrices,
                        PriceLevels = GetDrawingLevelMementoes(mainThreadFibonacciFan.PriceLevels),
                        TimeLevels = GetDrawingLevelMementoes(mainThreadFibonacciFan.TimeLevels)
                    };
                case IMainThreadFibonacciTimezones mainThreadFibonacciTimezones:
                    return new FibonacciTimezonesMemento
                    {
                        SymbolName = mainThreadFibonacciTimezones.SymbolName,
                        Color = mainThreadFibonacciTimezones.Color.ToColorMemento(),
                        LineDash = mainThreadFibonacciTimezones.LineDash,
                        LineWidth = mainThreadFibonacciTimezones.LineWidth,
                        MagnetType = mainThreadFibonacciTimezones.MagnetType,
                        OpacityPercent = mainThreadFibonacciTimezones.OpacityPercent,
                        Levels = GetDrawingLevelMementoes(mainThreadFibonacciTimezones.Levels)
                    };
                // Any drawing type not listed above, and null, ends here with
                // ArgumentOutOfRangeException. A new drawing type needs a case here and, if it has
                // coordinates, a matching case in CopySettingsAndPoints.
                default:
                    throw new ArgumentOutOfRangeException(nameof(originalMainThreadDrawing));
            }
        }

        /// <summary>
        /// Produces a full copy: the settings memento from CopySettings with the drawing's position
        /// written into it. For example, a horizontal line at price 1.2345 yields a
        /// HorizontalLineMemento whose style comes from the first switch and whose Price is set to
        /// 1.2345 by the second.
        /// </summary>
        public DrawingMemento CopySettingsAndPoints(IMainThreadDrawing originalMainThreadDrawing)
        {
            // Runs first so that an unsupported drawing throws before any casting, and so that the
            // memento object exists before points are written into it.
            DrawingMemento newMainThreadDrawing = CopySettings(originalMainThreadDrawing);

            // Each cast below assumes the memento type that CopySettings chose for this drawing.
            // If the two switches select differently typed cases for the same object, the cast
            // throws InvalidCastException.
            switch (originalMainThreadDrawing)
            {
                // Handles any beam-typed drawing by casting its memento to BeamMemento. This works
                // only if the memento CopySettings built for that drawing is a BeamMemento.
                case IMainThreadBeam beam:
                    BeamMemento beamMemento = (BeamMemento) newMainThreadDrawing;
                    // CopyPoint writes into the point objects the memento already holds instead of
                    // assigning new ones, so these properties must be non-null once the memento is
                    // constructed, or a NullReferenceException follows.
                    CopyPoint(beam.StartPoint, beamMemento.StartPoint);
                    CopyPoint(beam.EndPoint, beamMemento.EndPoint);
                    return beamMemento;
                case IMainThreadEquidistantPriceChannel equidistantPriceChannel:
                    EquidistantPriceChannelMemento equidistantPriceChannelMemento =
                        (EquidistantPriceChannelMemento) newMainThreadDrawing;
                    CopyPoint(equidistantPriceChannel.StartPoint, equidistantPriceChannelMemento.StartPoint);
                    CopyPoint(equidistantPriceChannel.EndPoint, equidistantPriceChannelMemento.EndPoint);
                    // Distance is the only non-point positional value copied for the channel, and
                    // the second switch is the only place that sets it.
                    equidistantPriceChannelMemento.Distance = equidistantPriceChannel.Distance;
                    return equidistantPriceChannelMemento;
                case IMainThreadFibonacciRetracement fibonacciRetracement:
                    FibonacciRetracementMemento fibonacciRetracementMemento =
                        (FibonacciRetracementMemento) newMainThreadDrawing;
                    CopyPoint(fibonacciRetracement.StartPoint, fibonacciRetracementMemento.StartPoint);
                    CopyPoint(fibonacciRetracement.EndPoint, fibonacciRetracementMemento.EndPoint);
                    return fibonacciRetracementMemento;
                case IMainThreadFibonacciExpansion fibonacciExpansion:
                    FibonacciExpansionMemento fibonacciExpansionMemento =
                        (FibonacciExpansionMemento) newMainThreadDrawing;
                    // The expansion is anchored by three points, A, B and C, each copied into the
                    // memento point of the same letter.
                    CopyPoint(fibonacciExpansion.APoint, fibonacciExpansionMemento.APoint);
                    CopyPoint(fibonacciExpansion.BPoint, fibonacciExpansionMemento.BPoint);
                    CopyPoint(fibonacciExpansion.CPoint, fibonacciExpansionMemento.CPoint);
                    return fibonacciExpansionMemento;
                // Horizontal and vertical lines have no point object: a single Price or DateTime
                // is assigned directly to the memento.
                case IHorizontalLine horizontalLine:
                    HorizontalLineMemento horizontalLineMemento = (HorizontalLineMemento) newMainThreadDrawing;
                    horizontalLineMemento.Price = horizontalLine.Price;
                    return horizontalLineMemento;
                case IVerticalLine verticalLine:
                    VerticalLineMemento verticalLineMemento = (VerticalLineMemento) newMainThreadDrawing;
                    verticalLineMemento.DateTime = verticalLine.DateTime;
                    return verticalLineMemento;
                // Text is positioned by its top-left point only. Width and height in dp are
                // assigned again here with the same values CopySettings already read from this
                // drawing.
                case IMainThreadText text:
                    TextMemento textMemento = (TextMemento) newMainThreadDrawing;
                    CopyPoint(text.TopLeftPoint, textMemento.TopLeftPointMemento);
                    textMemento.WidthInDp = text.WidthInDp;
                    textMemento.HeightInDp = text.HeightInDp;
                    return textMemento;
                // Ellipse and rectangle are both stored as two opposite corners, top-left and
                // bottom-right.
                case IMainThreadEllipse ellipse:
                    EllipseMemento ellipseMemento = (EllipseMemento) newMainThreadDrawing;
                    CopyPoint(ellipse.TopLeftPoint, ellipseMemento.TopLeftPointMemento);
                    CopyPoint(ellipse.BottomRightPoint, ellipseMemento.BottomRightPointMemento);
                    return ellipseMemento;
                case IMainThreadRectangle rectangle:
                    RectangleMemento rectangleMemento = (RectangleMemento) newMainThreadDrawing;
                    CopyPoint(rectangle.TopLeftPoint, rectangleMemento.TopLeftPointMemento);
                    CopyPoint(rectangle.BottomRightPoint, rectangleMemento.BottomRightPointMemento);
                    return rectangleMemento;
                // Triangle and pitchfork each copy three points. The memento property names differ
                // between them (PointAMemento versus PointA), so code written for one does not fit
                // the other.
                case IMainThreadTriangle triangle:
                    TriangleMemento triangleMemento = (TriangleMemento) newMainThreadDrawing;
                    CopyPoint(triangle.PointA, triangleMemento.PointAMemento);
                    CopyPoint(triangle.PointB, triangleMemento.PointBMemento);
                    CopyPoint(triangle.PointC, triangleMemento.PointCMemento);
                    return triangleMemento;
                case IMainThreadPitchfork pitchfork:
                    PitchforkMemento pitchforkMemento = (PitchforkMemento) newMainThreadDrawing;
                    CopyPoint(pitchfork.PointA, pitchforkMemento.PointA);
                    CopyPoint(pitchfork.PointB, pitchforkMemento.PointB);
                    CopyPoint(pitchfork.PointC, pitchforkMemento.PointC);
                    return pitchforkMemento;
                // The arc, fan and timezones cases each store a start and an end point, with
                // nothing else positional.
                case IMainThreadFibonacciArc fibonacciArc:
                    FibonacciArcMemento fibonacciArcMemento = (FibonacciArcMemento) newMainThreadDrawing;
                    CopyPoint(fibonacciArc.StartPoint, fibonacciArcMemento.StartPoint);
                    CopyPoint(fibonacciArc.EndPoint, fibonacciArcMemento.EndPoint);
                    return fibonacciArcMemento;
                case IMainThreadFibonacciFan fibonacciFan:
                    FibonacciFanMemento fibonacciFanMemento = (FibonacciFanMemento) newMainThreadDrawing;
                    CopyPoint(fibonacciFan.StartPoint, fibonacciFanMemento.StartPoint);
                    CopyPoint(fibonacciFan.EndPoint, fibonacciFanMemento.EndPoint);
                    return fibonacciFanMemento;
                case IMainThreadFibonacciTimezones fibonacciTimezones:
                    FibonacciTimezonesMemento fibonacciTimezonesMemento =
                        (FibonacciTimezonesMemento) newMainThreadDrawing;
                    CopyPoint(fibonacciTimezones.StartPoint, fibonacciTimezonesMemento.StartPoint);
                    CopyPoint(fibonacciTimezones.EndPoint, fibonacciTimezonesMemento.EndPoint);
                    return fibonacciTimezonesMemento;
                // Reached by a drawing that CopySettings accepted but that matches no positional
                // case here, such as a ray, arrow line or trend line that does not match
                // IMainThreadBeam. The settings memento built above is then discarded along with
                // the exception.
                default:
                    throw new ArgumentOutOfRangeException(nameof(originalMainThreadDrawing));
            }
        }

        /// <summary>
        /// Maps each level to a DrawingLevelMemento holding percentage, visibility, dash, width and
        /// color, keeping the input order. ToArray runs the projection at once, so the result is a
        /// fixed snapshot rather than a lazy query. An empty sequence yields an empty array, and a
        /// null sequence makes Select throw ArgumentNullException.
        /// </summary>
        private static DrawingLevelMemento[] GetDrawingLevelMementoes(IEnumerable<IDrawingLevel> levels)
        {
            return levels.Select(
                level => new DrawingLevelMemento
                {
                    Percentage = level.Percentage,
                    IsDisplayed = level.IsDisplayed,
                    LineDash = level.LineDash,
                    LineWidth = level.LineWidth,
                    Color = level.Color.ToColorMemento()
                }).ToArray();
        }

        /// <summary>
        /// Copies only Price and DateTime from a live point into an existing memento point, so any
        /// other data on the point is not carried over. The memento point is changed in place, so
        /// the caller must pass an allocated instance.
        /// </summary>
        private static void CopyPoint(IPoint point, PointMemento pointMemento)
        {
            pointMemento.Price = point.Price;
            pointMemento.DateTime = point.DateTime;
        }
    }
}
