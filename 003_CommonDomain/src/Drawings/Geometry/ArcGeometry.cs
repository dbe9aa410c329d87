using System;
using System.Collections.Generic;
using Common.Domain.Geometry;

namespace Common.Domain.Drawings.Geometry
{
    /// <summary>An axis-aligned ellipse in pixels.</summary>
    public sealed class Ellipse
    {
        public Ellipse(PixelCoordinates center, double radiusX, double radiusY)
        {
            Center = center;
            RadiusX = radiusX;
            RadiusY = radiusY;
        }

        public PixelCoordinates Center { get; }
        public double RadiusX { get; }
        public double RadiusY { get; }

        /// <summary>The point of the ellipse in the direction of a (polar) angle in radians.</summary>
        public PixelCoordinates GetPoint(double angle)
        {
            var t = EllipseMath.CalculateEllipseParameterizedAngle(this, angle);
            return new PixelCoordinates((float)(Center.X + RadiusX * Math.Cos(t)), (float)(Center.Y + RadiusY * Math.Sin(t)));
        }
    }

    /// <summary>A part of an ellipse from one angle to another (radians, clockwise on screen).</summary>
    public sealed class ArcSegment : ISegment<PixelCoordinates>
    {
        public ArcSegment(Ellipse baseEllipse, double startAngle, double endAngle)
        {
            BaseEllipse = baseEllipse;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Ellipse BaseEllipse { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }
        public PixelCoordinates StartPoint => BaseEllipse.GetPoint(StartAngle);
        public PixelCoordinates EndPoint => BaseEllipse.GetPoint(EndAngle);
    }

    /// <summary>A polyline: its points in order.</summary>
    public sealed class PathSegment : ISegment<PixelCoordinates>
    {
        public PathSegment(IReadOnlyList<PixelCoordinates> pathPoints)
        {
            PathPoints = pathPoints;
        }

        public IReadOnlyList<PixelCoordinates> PathPoints { get; }
        public PixelCoordinates StartPoint => PathPoints[0];
        public PixelCoordinates EndPoint => PathPoints[PathPoints.Count - 1];
    }

    /// <summary>Angles on ellipses.</summary>
    public static class EllipseMath
    {
        /// <summary>
        /// The parameter t (x = cx + rx cos t, y = cy + ry sin t) of the point in the direction of a polar angle.
        /// </summary>
        public static double CalculateEllipseParameterizedAngle(Ellipse ellipse, double angle)
        {
            if (ellipse.RadiusX <= 0 || ellipse.RadiusY <= 0)
                return angle;
            return Math.Atan2(Math.Sin(angle) / ellipse.RadiusY, Math.Cos(angle) / ellipse.RadiusX);
        }

        /// <summary>The sweep from start to end going the positive way, in (0, 2π]; equal angles make a full turn.</summary>
        public static double CalculateArcSweepAngle(double startAngle, double endAngle)
        {
            var sweep = (endAngle - startAngle) % (2 * Math.PI);
            if (sweep <= 0)
                sweep += 2 * Math.PI;
            return sweep;
        }

        public static double RadiansToDegrees(this double radians) => radians * 180 / Math.PI;
    }
}
