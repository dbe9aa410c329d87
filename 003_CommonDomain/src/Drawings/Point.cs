/*
 * A plain, mutable price and time pair that is not tied to any memento. The parameterless
 * constructor leaves both values null.
 */
using System;

namespace Common.Domain.Drawings
{
    public sealed class Point : IPoint
    {
        public Point()
        {
        }

        public Point(double? price, DateTime? dateTime)
        {
            Price = price;
            DateTime = dateTime;
        }

        public double? Price { get; set; }
        public DateTime? DateTime { get; set; }
    }
}
