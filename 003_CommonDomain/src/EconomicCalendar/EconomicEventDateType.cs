/*
 * Marks an event's date as none (0), today (1) or tomorrow (2).
 */
namespace Common.Domain.EconomicCalendar
{
    public enum EconomicEventDateType
    {
        None = 0,
        Today = 1,
        Tomorrow,
    }
}
