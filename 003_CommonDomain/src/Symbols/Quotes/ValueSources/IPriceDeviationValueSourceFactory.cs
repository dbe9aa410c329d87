/*
 * Builds value sources for a symbol: the daily price change, which may be absent, and its sign.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.Quotes.ValueSources {

	public interface IPriceDeviationValueSourceFactory {
		IValueSourcePerDependency<PriceDeviation?> CreateDailyChange(ISymbol symbol);
		IValueSourcePerDependency<DeviationSign> CreateDailyPriceDeviationSign(ISymbol symbol);
	}
}
