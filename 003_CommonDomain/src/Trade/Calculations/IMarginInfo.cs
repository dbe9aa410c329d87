/*
 * Declares one margin entry: a symbol name, a trade side and the used margin.
 */
using Common.Domain.Traders;

namespace Common.Domain.Trade.Calculations
{
	public interface IMarginInfo
	{
		string SymbolName { get; }

		TradeSide TradeSide { get; }

		decimal UsedMargin { get; }
	}
}
