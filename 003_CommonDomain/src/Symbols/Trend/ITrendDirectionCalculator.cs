/*
 * Compares two optional quotes and yields an Up, Down or Same TrendDirection.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Trend
{
	public interface ITrendDirectionCalculator
	{
		TrendDirection CalculateTrendDirection(Quote? currentQuote, Quote? newQuote);
	}
}
