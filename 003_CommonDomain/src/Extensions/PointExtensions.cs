/*
 * Copies a chart point into a new Point with the same price and time.
 */
using Common.Domain.Drawings;

namespace Common.Domain.Extensions
{
    public static class PointExtensions
    {
        public static IPoint Clone(this IPoint point)
        {
            return new Point(point.Price, point.DateTime);
        }
    }
}
