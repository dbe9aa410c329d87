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

		public override string ToString() => GetFormattedPrice();
	}
}
