/*
 * Swaps a two-point drawing onto the other diagonal of its bounding box, with DateTime as x and
 * Price as y.
 */
using System.Linq;

namespace Common.Domain.Drawings
{
    public static class RotationDirectionExtensions
    {
        public static (IPoint, IPoint) Rotate(this RotationDirection rotationDirection, IPoint originalStartPoint,
            IPoint originalEndPoint)
        {
            var startX = originalStartPoint.DateTime;
            var startY = originalStartPoint.Price;
            var endX = originalEndPoint.DateTime;
            var endY = originalEndPoint.Price;

            // The comparisons give the box's corners: x1 and y1 are the smaller values and x2 and
            // y2 the larger ones. A lifted comparison with a null is false, so in that case both
            // x1 and x2 take endX.
            var x1 = startX <= endX ? startX : endX;
            var y1 = startY <= endY ? startY : endY;
            var x2 = startX >= endX ? startX : endX;
            var y2 = startY >= endY ? startY : endY;

            // The corners are listed in this order: p1 (x1,y1), p2 (x1,y2), p3 (x2,y2) and p4
            // (x2,y1). Each corner is flagged when it equals the original start point or the
            // original end point.
            var points = new[]
                {
                    (x1, y1),
                    (x1, y2),
                    (x2, y2),
                    (x2, y1)
                }
                .Select(point => new
                {
                    point.Item1,
                    point.Item2,
                    isStartPoint = point.Item1 == originalStartPoint.DateTime &&
                                   point.Item2 == originalStartPoint.Price,
                    isEndPoint = point.Item1 == originalEndPoint.DateTime && point.Item2 == originalEndPoint.Price
                })
                .ToArray();
            var p1 = points[0];
            var p2 = points[1];
            var p3 = points[2];
            var p4 = points[3];
            var start = new Point();
            var end = new Point();
            // Point takes price first and then time. Under Clockwise, a point on p1 moves to p4,
            // on p2 to p1, on p3 to p2 and on p4 to p3. The other direction uses the reverse
            // mapping. When several corners match, as happens when the two prices are equal, the
            // later check overrides the earlier one.
            if (rotationDirection == RotationDirection.Clockwise)
            {
                if (p1.isStartPoint)
                {
                    end = new Point(y1, x2);
                }

                if (p2.isStartPoint)
                {
                    end = new Point(y1, x1);
                }

                if (p3.isStartPoint)
                {
                    end = new Point(y2, x1);
                }

                if (p4.isStartPoint)
                {
                    end = new Point(y2, x2);
                }

                if (p1.isEndPoint)
                {
                    start = new Point(y1, x2);
                }

                if (p2.isEndPoint)
                {
                    start = new Point(y1, x1);
                }

                if (p3.isEndPoint)
                {
                    start = new Point(y2, x1);
                }

                if (p4.isEndPoint)
                {
                    start = new Point(y2, x2);
                }
            }
            else
            {
                if (p1.isStartPoint)
                {
                    end = new Point(y2, x1);
                }

                if (p2.isStartPoint)
                {
                    end = new Point(y2, x2);
                }

                if (p3.isStartPoint)
                {
                    end = new Point(y1, x2);
                }

                if (p4.isStartPoint)
                {
                    end = new Point(y1, x1);
                }

                if (p1.isEndPoint)
                {
                    start = new Point(y2, x1);
                }

                if (p2.isEndPoint)
                {
                    start = new Point(y2, x2);
                }

                if (p3.isEndPoint)
                {
                    start = new Point(y1, x2);
                }

                if (p4.isEndPoint)
                {
                    start = new Point(y1, x1);
                }
            }

            // The first element is where the original start goes. For example, with start (t1,10),
            // end (t2,20) and t1 < t2, Clockwise returns ((t2,10),(t1,20)). A point that matches
            // no corner comes back as a Point with both values null.
            return (end, start);
        }
    }
}
