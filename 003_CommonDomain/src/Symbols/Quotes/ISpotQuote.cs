/*
 * Raw spot quote for a symbol id, in which every price and the timestamp may be absent.
 */
namespace Common.Domain.Symbols.Quotes {
	public interface ISpotQuote {
		long SymbolId { get; }
		decimal? Ask { get; }
		decimal? Bid { get; }
		decimal? Open { get; }
		decimal? High { get; }
		decimal? Low { get; }
		long? Timestamp { get; }
	}
}
