namespace Common.Domain.EconomicCalendar
{
    /// <summary>
    /// An entry of the economic calendar time line: an event or a date group.
    /// </summary>
    public interface IEconomicCalendarItemInfo
    {
    }
}
