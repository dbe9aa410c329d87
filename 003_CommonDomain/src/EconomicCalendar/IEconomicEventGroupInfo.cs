/*
 * A calendar item that groups events under one date, given in user time.
 */
using System;

namespace Common.Domain.EconomicCalendar
{
    public interface IEconomicEventGroupInfo : IEconomicCalendarItemInfo
    {
        DateTime DateUserTime { get; }
    }
}
