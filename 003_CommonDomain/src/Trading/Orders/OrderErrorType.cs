/*
 * Order error kinds; Unknown comes first and is therefore the default value.
 */
namespace Common.Domain.Trading.Orders
{
	public enum OrderErrorType
	{
		Unknown,
		ShortTradingNotAllowed,
		TradeNoMoney
	}
}
