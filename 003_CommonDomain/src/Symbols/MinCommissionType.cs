/*
 * Asset that a minimum commission is denominated in: a named asset or the quote asset.
 */
namespace Common.Domain.Symbols {
	public enum MinCommissionType {
		Asset,
		QuoteAsset
	}
}
