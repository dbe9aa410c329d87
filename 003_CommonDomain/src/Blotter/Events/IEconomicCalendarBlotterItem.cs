/*
 * Wraps one economic event info object as a blotter item.
 */
using Common.Domain.EconomicCalendar;

namespace Common.Domain.Blotter.Events
{
	public interface IEconomicCalendarBlotterItem : IBlotterItem
	{
		IEconomicEventInfo EventInfo { get; }
	}
}
