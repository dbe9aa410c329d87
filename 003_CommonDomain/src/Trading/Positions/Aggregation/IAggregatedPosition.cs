/*
 * One position view over a set of source positions, with a single symbol, side, size, prices,
 * profit, commissions and margin. Add, DeferRemove and RemoveImmediately change that set;
 * SourcePositionsAdded and SourcePositionsRemoved pass the affected positions, and BecameEmpty
 * marks the set running out. Updated and Recalculated report data and derived-value changes
 * separately.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols.Trend;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trade;
using Common.Domain.Sizes;

namespace Common.Domain.Trading.Positions.Aggregation
{
	public interface IAggregatedPosition : IDisposable
	{
		ISymbol Symbol { get; }

		TradeSide TradeSide { get; }

		decimal Quantity { get; }

		decimal Volume { get; }

		Size Size { get; }

		decimal Swap { get; }

		Commissions Commissions { get; }

		/// <summary>
		/// EntryPrice, Pips, NetProfit and EstimatedClosePrice are nullable, so each may be absent
		/// while the other figures hold values.
		/// </summary>
		decimal? EntryPrice { get; }

		decimal? Pips { get; }

		ProfitSign GrossProfitSign { get; }

		ProfitSign NetProfitSign { get; }

		TrendDirection EstimatedClosePriceDirection { get; }

		DateTime OpenTime { get; }

		IRepositoryItems<IPosition> SourcePositions { get; }

		DateTime? LastUpdateDateTime { get; }

		decimal GrossProfit { get; }

		decimal? NetProfit { get; }

		decimal UsedMargin { get; }

		decimal? EstimatedClosePrice { get; }

		event Action Updated;

		event Action Recalculated;

		event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsAdded;

		event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsRemoved;

		event Action<IAggregatedPosition> BecameEmpty;

		void Add(params IPosition[] positions);

		/// <summary>
		/// Removal has two forms: DeferRemove takes any number of positions, while
		/// RemoveImmediately takes exactly one.
		/// </summary>
		void DeferRemove(params IPosition[] positions);

		void RemoveImmediately(IPosition position);

		bool Contains(IPosition position);
	}
}
