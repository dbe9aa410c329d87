using System;

namespace Common.Domain.Symbols.Quotes
{
	/// <summary>A price together with the digits info of its symbol, which it is written with.</summary>
	public readonly struct Quote : IEquatable<Quote>
	{
		public Quote(DigitsInfo digitsInfo, decimal value)
		{
			DigitsInfo = digitsInfo;
			Value = value;
		}

		public DigitsInfo DigitsInfo { get; }

		public decimal Value { get; }

		public string GetFormattedPrice() => DigitsInfo.FormatPrice(Value);

		public bool Equals(Quote other) => Value == other.Value && Equals(DigitsInfo, other.DigitsInfo);

		public override bool Equals(object obj) => obj is Quote other && Equals(other);

		public override int GetHashCode() => Value.GetHashCode();

		public static bool operator ==(Quote left, Quote right) => left.Equals(right);

		public static bool operator !=(Quote left, Quote right) => !left.Equals(right);

		/// <summary>Sum and difference of two prices (a price and a distance), written with the left one's digits.</summary>
		public static Quote operator +(Quote left, Quote right) => new Quote(left.DigitsInfo, left.Value + right.Value);

		public static Quote operator -(Quote left, Quote right) => new Quote(left.DigitsInfo, left.Value - right.Value);

		/// <summary>The price moved by the given number of pips, e.g. 1.1000 plus 20 pips of 0.0001 gives 1.1020.</summary>
		public Quote AddPips(decimal pips) => new Quote(DigitsInfo, Value + pips * DigitsInfo.PipSize);

		public override string ToString() => GetFormattedPrice();
	}
}
