/*
 * Removes a subscriber from an event and then adds it back.
 */
namespace Common.Domain.Application.Events
{
	public static class EventExtensions
	{
		public static void RemoveAndAddListener<T>(this IEvent<T> @event, T subscriber)
		{
			@event.RemoveListener(subscriber);
			@event.AddListener(subscriber);
		}
	}
}
