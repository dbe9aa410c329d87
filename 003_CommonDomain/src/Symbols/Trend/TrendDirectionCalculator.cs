/*
 * Exported instance wrapper that forwards trend calculation to StaticTrendDirectionCalculator, so
 * callers can receive it through ITrendDirectionCalculator.
 */
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Trend
{
    [Export(typeof (ITrendDirectionCalculator))]
    public class TrendDirectionCalculator : ITrendDirectionCalculator
    {
        /// <summary>
        /// Either quote may be null; the static calculator decides what that means.
        /// </summary>
        public TrendDirection CalculateTrendDirection(Quote? currentQuote, Quote? newQuote)
        {
            return StaticTrendDirectionCalculator.CalculateTrendDirection(currentQuote, newQuote);
        }

    }
}
