/*
 * Mutable record of one stop-loss or take-profit change: its time, the new levels and an optional
 * order id.
 */
namespace Common.Domain.NewPositions
{
	using System;

	using Common.Domain.Symbols.Quotes;

	public class StopLossTakeProfitChangeRecord : IStopLossTakeProfitChangeRecord
	{
		public DateTime DateTime { get; set; }

		public Quote? NewStopLoss { get; set; }

		public Quote? NewTakeProfit { get; set; }

		public long? OrderId { get; set; }
	}
}
