using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Trend
{
	/// <summary>
	/// The direction a price moved in: Same when either quote is missing or the price did not change.
	/// </summary>
	public static class StaticTrendDirectionCalculator
	{
		public static TrendDirection CalculateTrendDirection(Quote? currentQuote, Quote? newQuote)
		{
			if (!currentQuote.HasValue || !newQuote.HasValue || newQuote.Value.Value == currentQuote.Value.Value)
			{
				return TrendDirection.Same;
			}

			return newQuote.Value.Value > currentQuote.Value.Value ? TrendDirection.Up : TrendDirection.Down;
		}
	}
}
