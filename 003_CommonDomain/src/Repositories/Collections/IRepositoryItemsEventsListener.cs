/*
 * Listener for cleared, added and removed items, registered through IRepositoryItems.ItemsEvents;
 * each batch arrives as a read-only collection.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    public interface IRepositoryItemsEventsListener<in T>
    {
        void OnCollectionCleared();

        void OnItemsAdded(IReadOnlyCollection<T> items);

        void OnItemsRemoved(IReadOnlyCollection<T> items);
    }
}
