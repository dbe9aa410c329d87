#region using

using System;

#endregion

namespace Core.Framework.Extension.Chart;

/// <summary>
/// A point in chart or relative coordinates; equal when both coordinates are equal.
/// </summary>
public readonly struct Point : IEquatable<Point>
{
	public Point(double x, double y)
	{
		X = x;
		Y = y;
	}

	public double X { get; }
	public double Y { get; }

	public bool Equals(Point other) => X.Equals(other.X) && Y.Equals(other.Y);
	public override bool Equals(object obj) => obj is Point other && Equals(other);
	public override int GetHashCode() => HashCode.Combine(X, Y);
	public override string ToString() => $"({X}; {Y})";
}

/// <summary>
/// A point in pixels, single precision, as the drawing code uses them.
/// </summary>
public readonly struct PointF : IEquatable<PointF>
{
	public PointF(float x, float y)
	{
		X = x;
		Y = y;
	}

	public float X { get; }
	public float Y { get; }

	public bool Equals(PointF other) => X.Equals(other.X) && Y.Equals(other.Y);
	public override bool Equals(object obj) => obj is PointF other && Equals(other);
	public override int GetHashCode() => HashCode.Combine(X, Y);
	public override string ToString() => $"({X}; {Y})";
}
