/*
 * Depth level that combines several items, counting those added and removed.
 */
namespace Common.Domain.Symbols.MarketDepth {
	public interface IAggregatedMarketDepthItemModel : IMarketDepthItemModel {
		int Count { get; }
		void Add(MarketDepthItemModel item);
		void Remove(MarketDepthItemModel item);
	}
}
