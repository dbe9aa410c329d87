/*
 * Measures how far the bid has moved from the daily open, as an absolute amount, in pips, or as a
 * percentage.
 */
namespace Common.Domain.Trade.Calculations
{
	public interface IPriceDeviationCalculationService
	{
		decimal CalculateAbsoluteDeviation(decimal bid, decimal dailyOpen);

		decimal CalculatePriceDeviationInPips(decimal bid, decimal dailyOpen, decimal pipSize);

		decimal CalculatePriceDeviationInPercentage(decimal bid, decimal dailyOpen);
	}
}
