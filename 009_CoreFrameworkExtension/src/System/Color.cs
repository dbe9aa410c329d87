/*
 * An immutable ARGB colour whose equality, hash and text form all come from the packed 32-bit
 * value. Alpha lands in the sign bit, so opaque colours pack to negative ints; White, for example,
 * is -1 and prints as #FFFFFFFF. Transparent is white at zero alpha, so it differs from
 * default(Color), which is all zeros.
 */
namespace Core.Framework.Extension.System
{
	/// <summary>
	/// A platform-independent ARGB colour, one byte per channel.
	/// </summary>
	public readonly struct Color : global::System.IEquatable<Color>
	{
		public static readonly Color Transparent = FromArgb(0, 255, 255, 255);
		public static readonly Color White = FromArgb(255, 255, 255, 255);
		public static readonly Color Black = FromArgb(255, 0, 0, 0);

		private Color(byte a, byte r, byte g, byte b)
		{
			A = a;
			R = r;
			G = g;
			B = b;
		}

		public byte A { get; }
		public byte R { get; }
		public byte G { get; }
		public byte B { get; }

		public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color(a, r, g, b);

		/// <summary>
		/// Packs the channels as 0xAARRGGBB.
		/// </summary>
		public int ToArgb() => A << 24 | R << 16 | G << 8 | B;

		public bool Equals(Color other) => ToArgb() == other.ToArgb();
		public override bool Equals(object obj) => obj is Color other && Equals(other);
		public override int GetHashCode() => ToArgb();
		public static bool operator ==(Color left, Color right) => left.Equals(right);
		public static bool operator !=(Color left, Color right) => !left.Equals(right);
		public override string ToString() => $"#{ToArgb():X8}";
	}
}
