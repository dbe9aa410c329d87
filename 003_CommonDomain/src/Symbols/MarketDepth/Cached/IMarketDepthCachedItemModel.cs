/*
 * Cached depth level that keeps its price offset from the latest spot price it was given.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth.Cached {
	public interface IMarketDepthCachedItemModel : IMarketDepthItemModel {
		Quote DeltaFromSpot { get; }
		void SetCurrentSpotPrice(Quote spotPrice);
	}
}
