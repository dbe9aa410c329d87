/*
 * Turns a named date filter such as Today or NextWeek into a concrete DateTimeInterval, and
 * reports its readiness through IReadyStatusProviderExtended.
 */
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar.TimeFilter;

namespace Common.Domain.EconomicCalendar
{
    public interface IDateTimeFilterToIntervalService : IReadyStatusProviderExtended
    {
        DateTimeInterval GetInterval(DateTimeFilter dateTimeFilter);
    }
}
