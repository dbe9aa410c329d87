/*
 * Selects the bid or ask side of a market depth.
 */
namespace Common.Domain.Symbols.MarketDepth {
	public enum MarketDepthQuoteType {
		Bid,
		Ask
	}
}
