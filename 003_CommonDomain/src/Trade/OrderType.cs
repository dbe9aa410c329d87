/*
 * Lists order kinds, adding Market, MarketRange, StopLossTakeProfit and StopOut to the four kinds
 * in PendingOrderType.
 */
namespace Common.Domain.Trade
{
	public enum OrderType
	{
		Market,
		MarketRange,
		Limit,
		Stop,
		StopLossTakeProfit,
		StopOut,
		StopLimit,
		MarketOnOpen
	}
}
