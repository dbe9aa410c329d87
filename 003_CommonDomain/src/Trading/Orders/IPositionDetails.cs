/*
 * Bundles one position with its symbol and history: its deals, orders, stop-loss and take-profit
 * change records, and swap calculation records, each given as a sequence.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.NewPositions;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Orders
{
	public interface IPositionDetails
	{
		IEnumerable<IDeal> Deals { get; }
		
		IEnumerable<IOrder> Orders { get; }

		IPosition Position { get; }

		IEnumerable<IStopLossTakeProfitChangeRecord> StopLossTakeProfitChangeRecords { get; }

		IEnumerable<ISwapCalculationRecord> SwapCalculationRecords { get; }

		ISymbol Symbol { get; }
	}
}
