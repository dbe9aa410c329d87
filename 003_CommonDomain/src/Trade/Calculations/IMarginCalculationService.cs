using System.Collections.Generic;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trade.Calculations
{
	public interface IMarginCalculationService
	{
		/// <summary>
		/// Calculates equity as the balance plus profit.
		/// Should not include bonuses in the calculation.
		/// </summary>
		decimal? CalculateCashEquity(decimal balance, IEnumerable<IPositionForCalculation> positions, bool includeClosingCommission);

		/// <summary>
		/// Calculates equity that is the result of balance, bonus and profit.
		/// Uses linear increment of the equity until the equity reachs the restricted margin level.
		/// Bonus can be reduced to 0 in this method.
		/// </summary>
		decimal CalculateActiveBonus(decimal cashEquity, decimal totalBonus);

		decimal CalculateEquity(decimal cashEquity, decimal activeBonus);

		// Calculates the Margin for the group of positions.
		decimal CalculateMargin(IEnumerable<IMarginInfo> margins, IMarginPerSymbolCalculationStrategy strategy);
		decimal CalculateFreeMargin(decimal equity, decimal margin);
		/// <summary>
		/// Nullable result. Equity must exclude closing commissions here.
		/// </summary>
		decimal? CalculateMarginLevel(decimal equityWithoutClosingCommissions, decimal margin);
		decimal? CalculateCashEquity(decimal balance, IEnumerable<IPositionForCalculation> positions, string depositAssetDisplayName);
		/// <summary>
		/// Returns null when equity cannot be calculated for the given positions.
		/// </summary>
		decimal? TryCalculateEquity(IEnumerable<IPosition> positions, decimal balance, decimal totalBonus, string depositAssetDisplayName, bool includeClosingCommission);
	}
}
