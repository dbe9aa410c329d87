/*
 * Gives total margin, or margin per symbol name and side; MarginChanged signals a change.
 */
using System;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions
{
	public interface IMarginMonitor
	{
		event Action MarginChanged;

		decimal GetTotalMargin();

		decimal GetMargin(string symbolName, TradeSide tradeSide);
	}
}
