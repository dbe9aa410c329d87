/*
 * Lists the named date ranges for the economic calendar, from All through LastWeek to NextWeek.
 */
namespace Common.Domain.EconomicCalendar.TimeFilter
{
	public enum DateTimeFilter
	{
		All,
		LastWeek,
		Yesterday,
		Today,
		Tomorrow,
		TodayAndTomorrow,
		ThisWeek,
		NextWeek
	}
}
