/*
 * Position lifecycle state: Open is 0 and Closed is 1.
 */
namespace Common.Domain.Trade
{
	public enum PositionStatus
	{
		Open,
		Closed
	}
}
