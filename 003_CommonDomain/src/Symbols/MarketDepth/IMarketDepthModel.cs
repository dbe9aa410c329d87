/*
 * Depth item source that also exposes a nullable maximum volume.
 */
namespace Common.Domain.Symbols.MarketDepth {
	public interface IMarketDepthModel : IMarketDepthItemsSource {
		decimal? MaxVolume { get; }
	}
}
