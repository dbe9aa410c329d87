/*
 * Bit flags for changed position fields; combine with |, e.g. TradeSide | Volume gives 0x03.
 */
using System;

namespace Common.Domain.Trading.Positions
{
	[Flags]
	public enum PositionUpdatedFieldsEnum
	{
		None         = 0x0,
		TradeSide    = 0x01,
		Volume       = 0x02,
		StopLoss     = 0x04,
		TakeProfit   = 0x08,
		EntryPrice   = 0x10,
	}
}
