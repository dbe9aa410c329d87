/*
 * Turns prices, sizes and rates into profit amounts and fees, and works back from a profit to an
 * entry price. PositionProfitsCalculationService builds a position's gross, net and
 * commission-adjusted figures. It calls ProfitCalculationService's gross and net methods with a
 * conversion rate of 1 and a fee worked out from the rate it is given.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
	/// <summary>
	/// Profit arithmetic: price difference times volume, signed by the side, converted by the given rate. Commissions
	/// are charges (negative amounts) taken once on opening and once more on closing.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IProfitCalculationService))]
	public class ProfitCalculationService : IProfitCalculationService
	{
		/// <summary>PnL conversion fee rates are given in hundredths of a percent.</summary>
		private const decimal FeeRateUnits = 10000m;

		/// <summary>
		/// Commissions count twice, one opening and one closing charge: gross 100, swap -2,
		/// commission -3 and fee -1 give 100 - 2 - 6 - 1 = 91; missing commissions count as 0.
		/// </summary>
		public decimal CalculateNetProfit(decimal grossProfit, decimal swap, Commissions commissions, decimal pnlConversionFee) =>
			grossProfit + swap + 2 * (commissions?.TotalCommission ?? 0) + pnlConversionFee;

		public decimal CalculateGrossProfitInDepositAsset(TradeSide tradeSide, decimal price, decimal basePrice, Size size,
			decimal quoteToDepositConversionRate, int profitAssetDigits, int pipPosition)
		{
			// A stake is money per pip, so the price move is scaled to pips: stake 2, move 0.0050
			// and pip position 4 give 2 × 0.005 × 10000 = 100.
			var amount = size.Kind == DomainSizeKind.Stake
				? size.Stake * (price - basePrice) * Pow10(pipPosition)
				: size.Volume * (price - basePrice);
			// Sells flip the sign; rounding is half away from zero, and a negative digit count
			// rounds to whole units.
			return Math.Round(Signed(tradeSide, amount) * quoteToDepositConversionRate, Math.Max(profitAssetDigits, 0), MidpointRounding.AwayFromZero);
		}

		public decimal? CalculateEntryPriceFromGrossProfit(decimal grossProfit, decimal quoteToDepositConversionRate, decimal closedVolume,
			decimal? closePrice, TradeSide tradeSide)
		{
			if (closePrice == null || closedVolume == 0 || quoteToDepositConversionRate == 0)
				return null;
			// Inverts the gross formula for volume sizes: a buy with gross 50, rate 1, volume 1000
			// and close 1.2 gives 1.2 - 0.05 = 1.15; null when the close price is missing or a
			// divisor is zero.
			return closePrice.Value - Signed(tradeSide, grossProfit / quoteToDepositConversionRate / closedVolume);
		}

		public decimal? CalculateGrossProfitInQuoteAsset(ISymbol symbol, decimal volume, decimal pips) =>
			symbol?.DigitsInfo == null ? (decimal?) null : pips * symbol.DigitsInfo.PipSize * volume;

		public decimal CalculatePnlConversionFee(IAsset symbolQuoteAsset, IAsset depositAsset, decimal? profitsGrossProfit, decimal positionPnlConversionFeeRate)
		{
			if (profitsGrossProfit == null || symbolQuoteAsset == null || depositAsset == null || symbolQuoteAsset.Name == depositAsset.Name)
				return 0;
			// The fee is always a charge, whatever the sign of the profit: gross -200 at rate 25
			// gives -0.5.
			return -Math.Abs(profitsGrossProfit.Value) * positionPnlConversionFeeRate / FeeRateUnits;
		}

		private static decimal Signed(TradeSide tradeSide, decimal value) => tradeSide == TradeSide.Buy ? value : -value;

		/// <summary>
		/// A power of zero or below gives 1.
		/// </summary>
		private static decimal Pow10(int power)
		{
			var result = 1m;
			for (var i = 0; i < power; i++)
				result *= 10;
			return result;
		}
	}

	/// <summary>
	/// A position's profits at a spot price, in the symbol's quote asset (conversion rate 1: the stand-in's accounts
	/// hold the quote currency of the symbols they trade).
	/// </summary>
	[Export(InstanceKind.Single, typeof(IPositionProfitsCalculationService))]
	public class PositionProfitsCalculationService : IPositionProfitsCalculationService
	{
		private readonly IProfitCalculationService _profitCalculationService;

		public PositionProfitsCalculationService(IProfitCalculationService profitCalculationService)
		{
			_profitCalculationService = profitCalculationService;
		}

		public IPositionProfits CalculateProfits(IPositionForCalculation position, int profitAssetDigits, decimal? positionSpotPrice, decimal pnlConversionFeeRate)
		{
			if (positionSpotPrice == null)
				return new PositionProfits();
			var gross = _profitCalculationService.CalculateGrossProfitInDepositAsset(position.TradeSide, positionSpotPrice.Value, position.EntryPrice,
				position.Size, 1m, profitAssetDigits, position.SymbolPipPosition);
			var fee = -Math.Abs(gross) * pnlConversionFeeRate / 10000m;
			var net = _profitCalculationService.CalculateNetProfit(gross, position.Swap, position.Commissions, fee);
			// Net carries the commission twice, so taking one off leaves a figure with only one
			// commission in it.
			return new PositionProfits(gross, net, net - (position.Commissions?.TotalCommission ?? 0));
		}

		public decimal CalculateConversionFeeRate(IAsset quoteAsset, IAsset depositAsset, decimal pnlConversionFeeRate) =>
			quoteAsset == null || depositAsset == null || quoteAsset.Name == depositAsset.Name ? 0 : pnlConversionFeeRate;
	}
}
