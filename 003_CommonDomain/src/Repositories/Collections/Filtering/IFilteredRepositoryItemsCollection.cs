/*
 * Creates filtered views of a source IRepositoryItems driven by an IRepositoryItemsFilter.
 * CreateUpdatable accepts only items that implement INotifyUpdated. A view is disposable, checks
 * membership with Contains, and is re-evaluated either whole with Refresh() or for one item with
 * Refresh(item).
 */
using System.Runtime.CompilerServices;
using Common.Domain.Equality;
using Common.Domain.Repositories.Collections.Dictionary;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public interface IFilteredRepositoryItemsCollectionFactory
    {
        IFilteredRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter);
        IFilteredRepositoryItemsCollection<T> CreateUpdatable<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter) where T : INotifyUpdated;
    }
    
    public interface IFilteredRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>
    {
        void Refresh();
        bool Contains(T value);
      
        void Refresh(T item);
    }
}
