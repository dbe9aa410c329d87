/*
 * Extends an id and margin info with the position data that IMarginCalculationService and
 * IPositionProfitsCalculationService take: volume, size, prices, swap, commissions, fee rate and
 * current profits.
 */
using Common.Domain.Instrumentation;
using Common.Domain.Sizes;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Trade.Calculations
{
	public interface IPositionForCalculation : IDomainObjectWithId, IMarginInfo
	{
		decimal Volume { get; }

		decimal? Stake { get; }

		Size Size { get; }

		decimal EntryPrice { get; }

		/// <summary>
		/// Nullable, so a position may have no estimated close price.
		/// </summary>
		decimal? EstimatedClosePrice { get; }

		decimal Swap { get; }

		/// <summary>
		/// To calculate profit in USD.
		/// </summary>
		Commissions Commissions { get; }

		int SymbolPipPosition { get; }

		bool IsInvestment { get; }

		decimal PnlConversionFeeRate { get; }

		IPositionProfits Profits { get; }

		IDeferExchanger DeferExchanger { get; }
	}
}
