/*
 * One market depth level: a volume at a quote price.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth {
	public interface IMarketDepthItemModel {
		decimal Volume { get; }
		Quote Price { get; }
	}
}
