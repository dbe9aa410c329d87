/*
 * Defines a mutable repository collection and a factory for empty or pre-filled ones. On top of
 * the observable IRepositoryItems, the collection adds single and range add and remove, Clear,
 * IndexOf with GetByIndex, and Contains.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Repositories.Collections
{
    public interface IRepositoryItemsCollectionFactory
    {
        IRepositoryItemsCollection<T> Create<T>();
        IRepositoryItemsCollection<T> Create<T>(IEnumerable<T> items);
    }
    
    public interface IRepositoryItemsCollection<T> : IRepositoryItems<T>

    {
        void AddRange(IEnumerable<T> items);
        void RemoveRange(IEnumerable<T> items);
        int IndexOf(T item);

        T GetByIndex(int index);

        void Clear();
        void Add(T item);
        void Remove(T item);
        bool Contains(T item);
    }
}
