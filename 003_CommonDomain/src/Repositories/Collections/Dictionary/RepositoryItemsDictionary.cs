/*
 * Finds items by key with a linear scan, using the key getter on each item in collection order,
 * because there is no separate index. Every lookup costs one pass over the items, and when two
 * items give the same key, the first one wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    /// <summary>A repository collection that also finds its items by the key each item gives.</summary>
    public class RepositoryItemsDictionary<TKey, TItem> : RepositoryItemsCollection<TItem>, IRepositoryItemsDictionary<TKey, TItem>
    {
        private readonly Func<TItem, TKey> _keyGetter;

        public RepositoryItemsDictionary(Func<TItem, TKey> keyGetter) => _keyGetter = keyGetter;

        /// <summary>
        /// Throws KeyNotFoundException with the key's text as the message, or a null message for a
        /// null key.
        /// </summary>
        public TItem this[TKey index] => TryGetValue(index, out var item) ? item : throw new KeyNotFoundException(index?.ToString());

        public IEnumerable<TKey> Keys => this.Select(_keyGetter);

        public bool TryGetValue(TKey key, out TItem item)
        {
            foreach (var candidate in this)
            {
                // The default comparer is used, so a null key matches an item whose key is null.
                if (EqualityComparer<TKey>.Default.Equals(_keyGetter(candidate), key))
                {
                    item = candidate;
                    return true;
                }
            }

            item = default;
            return false;
        }

        public bool ContainsKey(TKey key) => TryGetValue(key, out _);

        /// <summary>
        /// Removes only the first item that has the key. Missing keys are ignored.
        /// </summary>
        public void RemoveByKey(TKey key)
        {
            if (TryGetValue(key, out var item))
            {
                Remove(item);
            }
        }

        public TItem GetItemOrDefault(TKey key, TItem defaultItem) => TryGetValue(key, out var item) ? item : defaultItem;
    }
}
