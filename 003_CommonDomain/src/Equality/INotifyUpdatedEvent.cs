/*
 * Exposes an update event through IEvent, with IUpdatedEventListener subscribers instead of a
 * delegate.
 */
using Common.Domain.Application.Events;
using Common.Domain.Listeners;

namespace Common.Domain.Equality
{
    public interface INotifyUpdatedEvent
    {
        IEvent<IUpdatedEventListener> UpdatedEvent { get; }
    }
}
