using System;
using System.Globalization;

namespace Common.Domain.Symbols
{
	/// <summary>
	/// How a symbol's prices are written: <see cref="Digits"/> digits after the dot (a negative
	/// value means as many as the price has), the pip at <see cref="PipPosition"/> digits after the
	/// dot, and the digits after the pip (<see cref="PointDigits"/>) as fractions of a pip.
	/// </summary>
	public sealed class DigitsInfo : IEquatable<DigitsInfo>
	{
		public DigitsInfo(int digits, int pipPosition = 0)
		{
			Digits = digits;
			PipPosition = pipPosition;
		}

		public int Digits { get; }

		public int PipPosition { get; }

		/// <summary>The number of digits after the pip digit.</summary>
		public int PointDigits => Math.Max(Digits - PipPosition, 0);

		/// <summary>The price of one pip, 10^-PipPosition.</summary>
		public decimal PipSize => PipPosition >= 0 ? 1m / Pow10(PipPosition) : Pow10(-PipPosition);

		public decimal RoundPrice(decimal price) => Digits >= 0 ? Math.Round(price, Digits, MidpointRounding.AwayFromZero) : price;

		public string FormatPrice(decimal price) => Digits >= 0
			? RoundPrice(price).ToString("F" + Digits, CultureInfo.InvariantCulture)
			: price.ToString(CultureInfo.InvariantCulture);

		public bool Equals(DigitsInfo other) => other != null && Digits == other.Digits && PipPosition == other.PipPosition;

		public override bool Equals(object obj) => Equals(obj as DigitsInfo);

		public override int GetHashCode() => Digits * 31 + PipPosition;

		private static decimal Pow10(int power)
		{
			var result = 1m;
			for (var i = 0; i < power; i++)
			{
				result *= 10;
			}

			return result;
		}
	}
}
