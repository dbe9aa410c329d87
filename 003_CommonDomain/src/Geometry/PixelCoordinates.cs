/*
 * Holds an immutable pixel position with value equality over X and Y; == and != use the same
 * Equals.
 */
using System;

namespace Common.Domain.Geometry
{
    /// <summary>A point on the chart canvas, in pixels.</summary>
    public readonly struct PixelCoordinates : IEquatable<PixelCoordinates>
    {
        public PixelCoordinates(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }

        public float Y { get; }

        /// <summary>
        /// float.Equals treats two NaN values as equal, unlike ==, so a NaN point equals itself.
        /// </summary>
        public bool Equals(PixelCoordinates other) => X.Equals(other.X) && Y.Equals(other.Y);

        public override bool Equals(object obj) => obj is PixelCoordinates other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(X, Y);

        public static bool operator ==(PixelCoordinates left, PixelCoordinates right) => left.Equals(right);

        public static bool operator !=(PixelCoordinates left, PixelCoordinates right) => !left.Equals(right);

        public override string ToString() => $"({X}, {Y})";
    }
}
