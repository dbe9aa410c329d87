/*
 * Builds value sources giving a VWAP price for a size on one depth side, falling back to the spot
 * quote. One variant uses a live depth subscription and the other uses cached depth.
 */
using Common.Domain.ValueSources;
using Common.Domain.Sizes;
using Common.Domain.Symbols.MarketDepth;

namespace Common.Domain.Symbols.Quotes.Vwap {
	public interface IVwapWithSpotQuoteFallbackValueSourceFactory {
		IValueSourcePerDependency<Quote?> CreateWithLiveSubscription(ISymbol symbolModel, Size size,
			MarketDepthQuoteType marketDepthQuoteType);

		IValueSourcePerDependency<Quote?> CreateWithCachedSubscription(ISymbol symbolModel, Size size,
			MarketDepthQuoteType marketDepthQuoteType);
	}
}
