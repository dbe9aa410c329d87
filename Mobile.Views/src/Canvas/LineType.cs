using System;
using System.Linq;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// The dash pattern of a line: solid (no pattern), dashed, or dash and dot. Equal patterns are equal line types.
    /// </summary>
    public readonly struct LineType : IEquatable<LineType>
    {
        private LineType(float[] pattern)
        {
            Pattern = pattern;
        }

        /// <summary>On and off lengths in pixels; null for a solid line.</summary>
        public float[] Pattern { get; }

        public static LineType Solid() => default;

        public static LineType Dash(float dash) => new(new[] { dash, dash });

        public static LineType DashAndDot() => new(new[] { 12f, 6f, 2f, 6f });

        public bool Equals(LineType other) =>
            Pattern == null ? other.Pattern == null : other.Pattern != null && Pattern.SequenceEqual(other.Pattern);

        public override bool Equals(object obj) => obj is LineType other && Equals(other);

        public override int GetHashCode() => Pattern?.Aggregate(17, (hash, value) => hash * 31 + value.GetHashCode()) ?? 0;
    }
}
