/*
 * Holds news as an array of calendar items, which may be events or groups.
 */
namespace Common.Domain.EconomicCalendar
{
    public interface INewsCollection
    {
        IEconomicCalendarItemInfo[] NewsItems { get; }
    }
}
