namespace Common.Domain.Symbols
{
	public static class QuoteTypeExtensions
	{
		/// <summary>Whether the quote types share a flag, e.g. Bid | Ask has Ask.</summary>
		public static bool HasBitFlag(this QuoteType quoteType, QuoteType flag) => (quoteType & flag) != 0;
	}
}
