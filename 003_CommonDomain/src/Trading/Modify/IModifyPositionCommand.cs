/*
 * Trade command changing a position's protection; three flags tell whether stop loss, take profit
 * and trailing stop changed.
 */
using Common.Domain.Trading.Commands;
using Common.Domain.Protection;

namespace Common.Domain.Trading.Modify
{
	public interface IModifyPositionCommand : ITradeCommand
	{
		long PositionId { get; }

		decimal? TakeProfitProtection { get; }

		bool IsStopLossChanged { get; }

		bool IsTakeProfitChanged { get; }

		bool IsTrailingStopLossChanged { get; }

		AbsoluteStopLoss AbsoluteStopLoss { get; }
	}
}
