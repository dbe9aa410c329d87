/*
 * Declares conversions between prices and pip counts: profit in pips by trade side or by a buy
 * flag, absolute and protection distances, and a Try variant that returns its result through an
 * out parameter.
 */
using Common.Domain.Traders;

namespace Common.Domain.Trade.Calculations
{
	public interface IPipsCalculationService
	{
		decimal CalculateProfitInPips(TradeSide tradeSide, decimal basePrice, decimal targetPrice, decimal pipSize);

		decimal CalculateProfitInPips(TradeSide tradeSide, PendingOrderType pendingOrderType, decimal basePrice, decimal targetPrice, decimal pipSize);

		/// <param name="pips">if it's negative, the price is negative (for closing sell)</param>
		decimal CalculatePriceFromPips(decimal pips, decimal pipSize);

		decimal CalculatePipsFromPrice(decimal price, decimal pipSize);

		/// <summary>
		/// Absolute means the sign of the distance is dropped.
		/// </summary>
		decimal CalculateAbsoluteDistanceInPips(decimal basePrice, decimal targetPrice, decimal pipSize);

		decimal CalculateProfitInPips(bool isBuy, decimal basePrice, decimal targetPrice, decimal pipSize);

		decimal CalculateDistanceInPipsForProtection(decimal basePrice, decimal targetPrice, decimal pipSize);

		/// <summary>
		/// Follows the Try pattern: the bool reports success, and result should be read only when
		/// it is true.
		/// </summary>
		bool TryCalculateDistanceInPips(bool isBuy, decimal basePrice, decimal targetPrice, decimal pipSize, out decimal result);
	}
}
