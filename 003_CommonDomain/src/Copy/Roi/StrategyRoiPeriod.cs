/*
 * Time windows for strategy return queries, from All history down to a single day.
 */
namespace Common.Domain.Copy.Roi
{
	public enum StrategyRoiPeriod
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
