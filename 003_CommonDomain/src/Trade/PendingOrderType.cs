/*
 * Lists pending order kinds, each tagged with a RelatedStringId from Constants.PendingOrderTypes,
 * so each kind maps to a localized string.
 */
using Full.Localized.Strings.Assets;

namespace Common.Domain.Trade
{
	public enum PendingOrderType
	{
		[RelatedStringId(Constants.PendingOrderTypes.Limit)]
		Limit,
		[RelatedStringId(Constants.PendingOrderTypes.Stop)]
		Stop,
		[RelatedStringId(Constants.PendingOrderTypes.StopLimit)]
		StopLimit,
		[RelatedStringId(Constants.PendingOrderTypes.MarketOnOpen)]
		MarketOnOpen
	}
}
