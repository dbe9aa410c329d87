/*
 * Buy or Sell stored in one byte, each tagged with a localized string id.
 */
using Common.Domain.Symbols;
using Full.Localized.Strings.Assets;

namespace Common.Domain.Traders
{
	public enum TradeSide : byte
	{
		[RelatedStringId(Constants.TradeSide.Buy)]
		Buy = 0,

		[RelatedStringId(Constants.TradeSide.Sell)]
		Sell = 1
	}
}
