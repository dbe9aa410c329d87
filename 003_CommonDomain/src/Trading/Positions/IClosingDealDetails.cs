/*
 * Read-only record of a closing deal: entry and execution times and prices, side, closed volume,
 * commissions, net profit, and optional balance and equity bounds.
 */
using System;
using Common.Domain.Trade;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions
{
	public interface IClosingDealDetails
	{
		long DealId { get; }

		DateTime DealCreateTime { get; }

		DateTime EntryTime { get; }

		decimal EntryPrice { get; }

		DateTime ExecutionTime { get; }

		TradeSide TradeSide { get; }

		Commissions Commissions { get; }

		decimal NetProfit { get; }

		decimal? Balance { get; }

		Size ClosedVolume { get; }

		ISymbol Symbol { get; }

		decimal? ExecutionPrice { get; }

		decimal? MinEquity { get; }

		decimal? MaxEquity { get; }
	}
}
