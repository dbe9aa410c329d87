/*
 * Wraps the details of a filled pending order as a blotter item.
 */
namespace Common.Domain.Blotter.Events.Trade
{
	public interface IPendingOrderFilledBlotterItem : IBlotterItem
	{
		IPendingOrderFilledEventInfo EventInfo { get; }
	}
}
