using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.Traders;

namespace Common.Domain.Trade.Calculations
{
	public interface IProfitCalculationService
	{
		/// <summary>
		/// Combines the IDealProfit parts into one value.
		/// </summary>
		decimal CalculateNetProfit(decimal grossProfit, decimal swap, Commissions commissions, decimal pnlConversionFee);

		/// <summary>
		/// profitAssetDigits sets the rounding of the result, which is given in the deposit asset.
		/// </summary>
		decimal CalculateGrossProfitInDepositAsset(TradeSide tradeSide, decimal price, decimal basePrice, Size size, decimal quoteToDepositConversionRate, int profitAssetDigits, int pipPosition);

		/// <param name="grossProfit">in deposit</param>
		decimal? CalculateEntryPriceFromGrossProfit(decimal grossProfit, decimal quoteToDepositConversionRate, decimal closedVolume, decimal? closePrice, TradeSide tradeSide);

		/// <summary>
		/// Calculates the amount of profit in the quote asset.
		/// This method IS NOT used to calculate profit in trader's deposit asset.
		/// </summary>
		decimal? CalculateGrossProfitInQuoteAsset(ISymbol symbol, decimal volume, decimal pips);

		/// <summary>
		/// This is additional profit - loss during the conversion (exchange) from the symbol asset to the trader's deposit asset.
		/// </summary>
		decimal CalculatePnlConversionFee(IAsset symbolQuoteAsset, IAsset depositAsset, decimal? profitsGrossProfit, decimal positionPnlConversionFeeRate);
	}
}
