/*
 * Selects the bid or ask spot price of a symbol.
 */
namespace Common.Domain.Symbols {
	public enum SpotPriceType {
		Bid,
		Ask
	}
}
