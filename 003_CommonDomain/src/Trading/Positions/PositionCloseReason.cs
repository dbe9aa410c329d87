/*
 * Reason a position closed; Closed, the default value, covers a plain close.
 */
namespace Common.Domain.Trading.Positions
{
	public enum PositionCloseReason
	{
		Closed,
		StopLoss,
		TakeProfit,
		StopOut
	}
}
