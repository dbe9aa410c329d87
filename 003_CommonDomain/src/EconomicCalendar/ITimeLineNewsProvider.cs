/*
 * Takes a sequence of events and returns them as an array of calendar items, which may include
 * group items.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.EconomicCalendar
{
    public interface ITimeLineNewsProvider : IReadyStatusProviderExtended
    {
        IEconomicCalendarItemInfo[] GetNewsWithGroups(IEnumerable<IEconomicEventInfo> news);
    }
}
