/*
 * Lists history filter periods; Last3Months is pinned to 5, the same value implicit numbering
 * would give it.
 */
namespace Common.Domain.Trade.History
{
	public enum HistoryFilterPeriod
	{
		Today = 0,
		Yesterday,
		CurrentWeek,
		CurrentMonth,
		PreviousMonth,

		Last3Months = 5,
		Last6Months,
		LastYear,
		AllHistory,
		CustomRange
	}
}
