/*
 * A copied trade deal with id, symbol, side, filled volume and execution time, plus closing data
 * through ClosePositionDetail. It is also an INetProfitItem.
 */
using Common.Domain.Trade.TradeStatistics;
using System;
using Common.Domain.Traders;
using Common.Domain.Trading.Copy;

namespace Common.Domain.Copy.StrategyProviders.History
{
	public interface ICopyDeal : INetProfitItem
	{
		long DealId { get; }

		ICIdSymbolInfo Symbol { get; }

		TradeSide TradeSide { get; }

		decimal FilledVolume { get; }

		ICopyClosePositionDetail ClosePositionDetail { get; }

		DateTime ExecutionTime { get; }
	}
}
