/*
 * Declares a start and end pair of time-zoned date-times, used by ISymbolHoliday.
 */
namespace Common.Domain.Time
{
	public interface IDateTimeWithTimeZoneInterval
	{
		DateTimeWithTimeZone StartTime { get; }

		DateTimeWithTimeZone EndTime { get; }
	}
}
