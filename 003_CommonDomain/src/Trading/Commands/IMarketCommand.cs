/*
 * Market order command that, on top of the shared create-order contract, exposes its outcome: fill
 * price, executed volume, resulting position id and protection values.
 */
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Commands
{
	public interface IMarketCommand : ICreateOrderCommand
	{
		Quote ExecutionPrice { get; }

		decimal ExecutedVolume { get; }

		long PositionId { get; }

		string ExecutionTypeFromDoneEvent { get; }

		decimal? TakeProfitProtection { get; }

		RelativeStopLoss StopLoss { get; }
	}
}
