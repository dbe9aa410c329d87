/*
 * Describes a paint as an immutable value, so that it can serve as a cache key. The constructor
 * only stores thirteen settings, and all of them except colour and stroke width have defaults.
 * Equality and hashing cover exactly the same thirteen members. Floats are compared with Equals,
 * so a NaN value matches another NaN, and keys stay consistent inside hashed collections.
 */
using System;
using Core.Framework.Extension.System;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// Everything a paint is made of; equal keys share one cached paint on the platform side.
    /// </summary>
    public readonly struct PaintKey : IEquatable<PaintKey>
    {
        /// <summary>
        /// Text paints in the renderers pass FillType.Fill with a zero stroke width and a text
        /// size. Stroke paints pass a width and usually a LineType.
        /// </summary>
        public PaintKey(Argb color, float strokeWidth, FillType fillType = FillType.Stroke, bool antiAlias = false, float textSize = 0f,
            LineType lineType = default, Cap? cap = null, bool dither = false, ColorFilterSettings colorFilterSettings = default,
            float lineMiter = 0f, LineJoin lineJoin = LineJoin.Miter, bool font = false, bool italic = false)
        {
            Color = color;
            StrokeWidth = strokeWidth;
            FillType = fillType;
            AntiAlias = antiAlias;
            TextSize = textSize;
            LineType = lineType;
            Cap = cap;
            Dither = dither;
            ColorFilterSettings = colorFilterSettings;
            LineMiter = lineMiter;
            LineJoin = lineJoin;
            Font = font;
            Italic = italic;
        }

        public Argb Color { get; }
        public float StrokeWidth { get; }
        public FillType FillType { get; }
        public bool AntiAlias { get; }
        public float TextSize { get; }
        public LineType LineType { get; }
        public Cap? Cap { get; }
        public bool Dither { get; }
        public ColorFilterSettings ColorFilterSettings { get; }
        public float LineMiter { get; }
        public LineJoin LineJoin { get; }
        /// <summary>Text is drawn with the app's font rather than the default one.</summary>
        public bool Font { get; }
        public bool Italic { get; }

        /// <summary>
        /// Any new member must be added both here and in GetHashCode. Otherwise equal keys could
        /// hash apart, or two different paints could be treated as one.
        /// </summary>
        public bool Equals(PaintKey other) =>
            Color == other.Color && StrokeWidth.Equals(other.StrokeWidth) && FillType == other.FillType && AntiAlias == other.AntiAlias
            && TextSize.Equals(other.TextSize) && LineType.Equals(other.LineType) && Cap == other.Cap && Dither == other.Dither
            && ColorFilterSettings.Equals(other.ColorFilterSettings) && LineMiter.Equals(other.LineMiter) && LineJoin == other.LineJoin
            && Font == other.Font && Italic == other.Italic;

        public override bool Equals(object obj) => obj is PaintKey other && Equals(other);

        /// <summary>
        /// HashCode adds the members in a fixed order with a seed that is random per process.
        /// Hashes therefore differ between runs and are only useful inside one process.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(Color); hash.Add(StrokeWidth); hash.Add(FillType); hash.Add(AntiAlias); hash.Add(TextSize); hash.Add(LineType);
            hash.Add(Cap); hash.Add(Dither); hash.Add(ColorFilterSettings); hash.Add(LineMiter); hash.Add(LineJoin); hash.Add(Font); hash.Add(Italic);
            return hash.ToHashCode();
        }
    }
}
