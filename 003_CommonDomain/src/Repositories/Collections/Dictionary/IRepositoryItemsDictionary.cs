/*
 * Declares a keyed repository collection and its factory. The factory's keyGetter derives a key
 * from each item, optionally seeded from a sequence. The dictionary adds indexer, Keys,
 * TryGetValue, ContainsKey, RemoveByKey and a lookup with a default value on top of
 * IRepositoryItemsCollection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    public interface IRepositoryItemsDictionaryFactory
    {
        IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter);
        IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(Func<TItem, TKey> keyGetter);
    }

    public interface IRepositoryItemsDictionary<TKey, TItem> : IRepositoryItemsCollection<TItem>
    {
        TItem this[TKey index] { get; }

        IEnumerable<TKey> Keys { get; }

        /// <summary>
        /// MaybeNullWhen(false) tells nullable analysis that item may be null when the method
        /// returns false.
        /// </summary>
        bool TryGetValue(TKey key, [MaybeNullWhen(false)] out TItem item);
        bool ContainsKey(TKey key);
        void RemoveByKey(TKey key);
        
        [return: MaybeNull]
        TItem GetItemOrDefault(TKey key, TItem defaultItem);
    }
}
