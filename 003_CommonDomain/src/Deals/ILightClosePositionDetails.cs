/*
 * Closing figures of a position: closed size, the commissions, gross profit, swap, conversion fee,
 * entry price, open time and conversion rate. Min and max equity are nullable and may be absent.
 */
using Common.Domain.Sizes;
using System;

namespace Common.Domain.Deals
{
	public interface ILightClosePositionDetails
	{
		Size ClosedSize { get; }
		decimal Commission { get; }
		decimal FollowerCommission { get; }
		decimal GrossProfit { get; }
		decimal PartnerCommission { get; }
		decimal? MaxEquity { get; }
		decimal? MinEquity { get; }
		decimal EntryPrice { get; }
		DateTime PositionOpenTime { get; }
		decimal QuoteToDepositConversionRate { get; }
		decimal Swap { get; }
		decimal PnlConversionFee { get; }
	}
}
