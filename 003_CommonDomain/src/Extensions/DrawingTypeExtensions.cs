/*
 * Maps each chart DrawingType to the UIThreadDrawingType used for drawing, mostly one to one. Some
 * source types collapse into a single target: trend lines and rays both become Beam, and the three
 * pitchfork variants all become Pitchfork. That distinction cannot be recovered from the result.
 */
using System;
using Common.Domain.Drawings;

namespace Common.Domain.Extensions
{
    public static class DrawingTypeExtensions
    {
        public static UIThreadDrawingType ToUITreadDrawingType(this DrawingType drawingType)
        {
            switch (drawingType)
            {
                case DrawingType.Rectangle:
                    return UIThreadDrawingType.Rectangle;

                case DrawingType.Text:
                    return UIThreadDrawingType.Text;

                case DrawingType.Ellipse:
                    return UIThreadDrawingType.Ellipse;

                case DrawingType.TrendLine:
                // TrendLine and Ray share Beam, so callers that need to tell them apart must keep
                // the original DrawingType.
                case DrawingType.Ray:
                    return UIThreadDrawingType.Beam;

                case DrawingType.ArrowLine:
                    return UIThreadDrawingType.ArrowLine;

                case DrawingType.FibonacciRetracement:
                    return UIThreadDrawingType.FibonacciRetracement;

                case DrawingType.FibonacciExpansion:
                    return UIThreadDrawingType.FibonacciExpansion;

                case DrawingType.HorizontalLine:
                    return UIThreadDrawingType.HorizontalLine;

                case DrawingType.VerticalLine:
                    return UIThreadDrawingType.VerticalLine;

                case DrawingType.EquidistantPriceChannel:
                    return UIThreadDrawingType.EquidistantPriceChannel;

                case DrawingType.Triangle:
                    return UIThreadDrawingType.Triangle;

                case DrawingType.PitchforkAndrews:
                // The Andrews, Schiff and modified Schiff variants all map to the single Pitchfork
                // type.
                case DrawingType.PitchforkSchiff:
                case DrawingType.PitchforkModifiedSchiff:
                    return UIThreadDrawingType.Pitchfork;

                case DrawingType.FibonacciArc:
                    return UIThreadDrawingType.FibonacciArc;

                case DrawingType.FibonacciFan:
                    return UIThreadDrawingType.FibonacciFan;

                case DrawingType.FibonacciTimezones:
                    return UIThreadDrawingType.FibonacciTimezones;
            }

            // Reached for any DrawingType without a case above, including undefined cast values. A
            // new DrawingType member therefore throws here until a case is added.
            throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
        }
    }
}
