namespace Core.Framework.Extension.System
{
	/// <summary>
	/// A colour as its alpha, red, green and blue bytes, as the views use it.
	/// </summary>
	public readonly struct Argb : global::System.IEquatable<Argb>
	{
		private Argb(byte a, byte r, byte g, byte b)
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

		public static Argb From(byte a, byte r, byte g, byte b) => new Argb(a, r, g, b);

		/// <summary>The same channels as the platform-independent colour (views bind Argb settings where they take a Color).</summary>
		public static implicit operator Color(Argb argb) => Color.FromArgb(argb.A, argb.R, argb.G, argb.B);

		public bool Equals(Argb other) => A == other.A && R == other.R && G == other.G && B == other.B;
		public override bool Equals(object obj) => obj is Argb other && Equals(other);
		public override int GetHashCode() => A << 24 | R << 16 | G << 8 | B;
		public static bool operator ==(Argb left, Argb right) => left.Equals(right);
		public static bool operator !=(Argb left, Argb right) => !left.Equals(right);
		public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
	}
}
