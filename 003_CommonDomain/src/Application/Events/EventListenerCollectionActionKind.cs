/*
 * Names the three changes a listener collection can undergo: clear, add and remove.
 */
namespace Common.Domain.Application.Events
{
	public enum EventListenerCollectionActionKind
	{
		Clear,

		Add,

		Remove
	}
}
