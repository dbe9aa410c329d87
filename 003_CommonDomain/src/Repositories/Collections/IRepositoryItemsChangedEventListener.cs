/*
 * Listener with a single OnCollectionChanged callback, registered through
 * IRepositoryItems.ChangedEvent.
 */
namespace Common.Domain.Repositories.Collections
{
    public interface IRepositoryItemsChangedEventListener
    {
        void OnCollectionChanged();
    }
}
