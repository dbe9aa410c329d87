/*
 * Returns the modify action that fits a position, desired size and side.
 */
using Common.Domain.Sizes;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions.Modification
{
	public interface IModifyPositionActionService
	{
		IModifyAction GetModifyAction(IPosition position, Size desiredSize, TradeSide tradeSide);
	}
}
