/*
 * Declares a deal's profit parts: gross profit, commissions, swap and conversion fee.
 */
namespace Common.Domain.Trade.Calculations
{
	public interface IDealProfit
	{
		decimal GrossProfit { get; }

		Commissions Commissions { get; }

		decimal Swap { get; }

		decimal PnlConversionFee { get; }
	}
}
