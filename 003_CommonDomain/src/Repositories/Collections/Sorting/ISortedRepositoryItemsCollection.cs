/*
 * Creates a disposable view of source items sorted by an IComparer. UpdateSorting takes the single
 * item whose position may need updating.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections.Sorting
{
    public interface ISortedRepositoryItemsCollectionFactory
    {
        ISortedRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IComparer<T> comparer);
    }
    
    public interface ISortedRepositoryItemsCollection<T> : IRepositoryItems<T>, IDisposable
    {
        void UpdateSorting(T item);
    }
}
