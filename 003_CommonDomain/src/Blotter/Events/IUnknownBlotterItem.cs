/*
 * Keeps the raw protocol event type for items that have no known kind.
 */
namespace Common.Domain.Blotter.Events
{
	public interface IUnknownBlotterItem : IBlotterItem
	{
		int ProtocolEventType { get; }
	}
}
