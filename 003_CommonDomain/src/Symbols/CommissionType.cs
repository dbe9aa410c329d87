/*
 * Lists the four units a symbol's or asset class's commission can be expressed in.
 */
namespace Common.Domain.Symbols {
	public enum CommissionType {
		UsdPerMillionUsdVolume,
		UsdPerOneLot,
		PercentageOfTradingVolume,
		QuoteCurrencyPerOneLot
	}
}
