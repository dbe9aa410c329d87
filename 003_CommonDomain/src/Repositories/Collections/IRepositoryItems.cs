/*
 * Defines a read-only observable collection, with count and enumeration from IReadOnlyCollection.
 * Change notification comes both as C# events (Cleared, ItemsAdded, ItemsRemoved, Changed) and as
 * IEvent listener registrations. Added and removed items are handed over as read-only batches
 * through the two delegates.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Events;

namespace Common.Domain.Repositories.Collections
{
    public delegate void RepositoryItemsAddedEventHandler<in T>(IReadOnlyCollection<T> newItems);

    public delegate void RepositoryItemsRemovedEventHandler<in T>(IReadOnlyCollection<T> removedItems);

    public interface IRepositoryItems<out T> : IReadOnlyCollection<T>
    {
        /// <summary>
        /// The listener type has one method for each of the Cleared, ItemsAdded and ItemsRemoved
        /// event shapes.
        /// </summary>
        IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents { get; }

        IEvent<IRepositoryItemsChangedEventListener> ChangedEvent { get; }

        event System.Action Cleared;
        event RepositoryItemsAddedEventHandler<T> ItemsAdded;
        event RepositoryItemsRemovedEventHandler<T> ItemsRemoved;
        event System.Action Changed;
    }
}
