/*
 * Wraps the details of a filled market order as a blotter item.
 */
namespace Common.Domain.Blotter.Events.Trade
{
	public interface IMarketOrderFilledBlotterItem : IBlotterItem
	{
		IMarketOrderFilledEventInfo EventInfo { get; }
	}
}
