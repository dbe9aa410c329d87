/*
 * The same seven windows as StrategyRoiPeriod, kept as a separate enum for trade statistics.
 */
namespace Common.Domain.Copy.Roi
{
	public enum TradeStatisticPeriod
	{
		All,
		OneDay,
		OneWeek,
		OneMonth,
		ThreeMonths,
		SixMonths,
		OneYear
	}
}
