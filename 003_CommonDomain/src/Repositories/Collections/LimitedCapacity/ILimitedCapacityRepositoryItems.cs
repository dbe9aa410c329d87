/*
 * Creates a disposable view over a source collection, limited to a given capacity and ordered by
 * the supplied comparer. UpdateSorting asks the view to reapply that order.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections.LimitedCapacity
{
    public interface ILimitedCapacityRepositoryItemsFactory
    {
        ILimitedCapacityRepositoryItems<T> Create<T>(IRepositoryItems<T> sourceCollection, int capacity, IComparer<T> orderComparer);
    }
    
    public interface ILimitedCapacityRepositoryItems<out T> : IRepositoryItems<T>, IDisposable
    {
        void UpdateSorting();
    }
}
