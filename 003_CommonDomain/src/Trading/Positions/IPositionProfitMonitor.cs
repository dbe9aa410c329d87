/*
 * Gives total gross profit, total net profit, and net profit without closing commissions; Changed
 * signals new totals.
 */
using System;

namespace Common.Domain.Trading.Positions
{
	public interface IPositionProfitMonitor
	{
		decimal GetTotalGrossProfit();

		decimal GetTotalNetProfit();

		decimal GetTotalNetProfitWithoutClosingCommissions();

		event Action Changed;
	}
}
