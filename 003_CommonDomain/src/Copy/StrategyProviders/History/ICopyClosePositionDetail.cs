/*
 * Closing data of a copied deal: its net profit and when the closed position opened.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders.History
{
	public interface ICopyClosePositionDetail
	{
		decimal NetProfit { get; }

		DateTime PositionOpenTime { get; }
	}
}
