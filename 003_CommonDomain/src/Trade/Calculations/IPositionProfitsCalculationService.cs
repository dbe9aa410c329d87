/*
 * Computes a position's IPositionProfits from digits, an optional spot price and a fee rate, and
 * derives fee rates between quote and deposit assets.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Trade.Calculations
{
	public interface IPositionProfitsCalculationService
	{
		IPositionProfits CalculateProfits(IPositionForCalculation position, int profitAssetDigits, decimal? positionSpotPrice, decimal pnlConversionFeeRate);

		decimal CalculateConversionFeeRate(IAsset quoteAsset, IAsset depositAsset, decimal pnlConversionFeeRate);
	}
}
