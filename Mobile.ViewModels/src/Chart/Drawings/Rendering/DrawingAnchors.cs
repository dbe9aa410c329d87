/*
 * Lists the points a selected drawing is held by. GetAll maps each supported drawing type to its
 * points in placing order. It builds a single one-axis point for horizontal and vertical lines and
 * returns nothing for any other type. The switch takes the first matching type, so its arm order
 * decides the result for a drawing that matches more than one. Get then keeps only the points that
 * are placed enough to be shown.
 */
using System;
using System.Collections.Generic;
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
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>The points a drawing is held by, which show when it is selected.</summary>
    public static class DrawingAnchors
    {
        /// <summary>The placed anchors: both coordinates set, or the one a horizontal or vertical line has.</summary>
        public static IReadOnlyList<IPoint> Get(IMainThreadDrawing drawing)
        {
            // Horizontal and vertical lines have only one coordinate, so one set value is enough
            // for them, while every other drawing's point needs both price and time.
            var lineOnOneAxis = drawing is IHorizontalLine or IVerticalLine;
            // Null points are dropped first. For example, a rectangle with its top-left set at a
            // price and time and its bottom-right still null yields one anchor, and a horizontal
            // line with no price yields none.
            return GetAll(drawing).Where(p => p != null && (lineOnOneAxis ? p.Price.HasValue || p.DateTime.HasValue : p.Price.HasValue && p.DateTime.HasValue)).ToList();
        }

        /// <summary>All the points of a drawing in the order they are placed; a horizontal or vertical line's is made from its price or time.</summary>
        public static IEnumerable<IPoint> GetAll(IMainThreadDrawing drawing) => drawing switch
        {
            IHorizontalLine line => new IPoint[] { new Point(line.Price, null) },
            IVerticalLine line => new IPoint[] { new Point(null, line.DateTime) },
            IMainThreadBeam beam => new[] { beam.StartPoint, beam.EndPoint },
            IMainThreadEquidistantPriceChannel channel => new[] { channel.StartPoint, channel.EndPoint },
            IMainThreadFibonacciRetracement fibonacci => new[] { fibonacci.StartPoint, fibonacci.EndPoint },
            IMainThreadFibonacciArc fibonacci => new[] { fibonacci.StartPoint, fibonacci.EndPoint },
            IMainThreadFibonacciFan fibonacci => new[] { fibonacci.StartPoint, fibonacci.EndPoint },
            IMainThreadFibonacciTimezones fibonacci => new[] { fibonacci.StartPoint, fibonacci.EndPoint },
            IMainThreadFibonacciExpansion fibonacci => new[] { fibonacci.APoint, fibonacci.BPoint, fibonacci.CPoint },
            IMainThreadRectangle rectangle => new[] { rectangle.TopLeftPoint, rectangle.BottomRightPoint },
            IMainThreadEllipse ellipse => new[] { ellipse.TopLeftPoint, ellipse.BottomRightPoint },
            IMainThreadTriangle triangle => new[] { triangle.PointA, triangle.PointB, triangle.PointC },
            IMainThreadPitchfork pitchfork => new[] { pitchfork.PointA, pitchfork.PointB, pitchfork.PointC },
            IMainThreadText text => new[] { text.TopLeftPoint },
            _ => Array.Empty<IPoint>()
        };
    }
}
