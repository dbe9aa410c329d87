/*
 * A disposable IRepositoryItems of TProperty values derived from T items, with Invalidate
 * accepting a single source item.
 */
using Common.Domain.Repositories.Collections.Converting;

namespace Common.Domain.Repositories.Collections
{
    public interface ISelectedRepositoryItemsCollection<in T, out TProperty> : IDisposableRepositoryItems<TProperty>
    {
        void Invalidate(T item);
    }
}
