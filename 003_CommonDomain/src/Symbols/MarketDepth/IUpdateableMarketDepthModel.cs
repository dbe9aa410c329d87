/*
 * Depth model that can be cleared, or updated by applying a depth event.
 */
namespace Common.Domain.Symbols.MarketDepth {
	public interface IUpdateableMarketDepthModel : IMarketDepthModel, IMarketDepthItemsSource {
		void ClearMarketDepth();
		void UpdateMarketDepth(DepthEvent depthEvent);
	}
}
