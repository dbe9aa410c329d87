/*
 * Wraps the details of a rejected order as a blotter item.
 */
namespace Common.Domain.Blotter.Events.Trade
{
	public interface IOrderRejectedBlotterItem : IBlotterItem
	{
		IOrderRejectedEventInfo EventInfo { get; }
	}
}
