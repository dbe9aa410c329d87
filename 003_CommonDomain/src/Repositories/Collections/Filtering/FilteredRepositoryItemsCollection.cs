/*
 * Keeps a collection of the source items that pass a filter. It starts from a snapshot of the
 * matching source items and then follows the source's item events and the filter's Changed event.
 * Its count, events and enumeration are all forwarded to an inner collection made by the factory.
 * Dispose must be called to detach from the source and the filter. The relay filter wraps a
 * delegate and never raises Changed, so a collection using it changes only through source events
 * or an explicit Refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;

namespace Common.Domain.Repositories.Collections.Filtering
{
    /// <summary>A filter that asks a delegate; it never changes.</summary>
    public class RepositoryItemsRelayFilter<T> : IRepositoryItemsFilter<T>
    {
        private readonly Func<T, bool> _matches;

        public RepositoryItemsRelayFilter(Func<T, bool> matches)
        {
            _matches = matches;
        }

        public bool MatchesTheFilter(T item) => _matches(item);

        /// <summary>
        /// The accessors keep no handlers, so subscribers are never called.
        /// </summary>
        public event Action Changed
        {
            add { }
            remove { }
        }
    }

    /// <summary>
    /// The source items that match the filter, kept up to date as the source or the filter changes.
    /// </summary>
    public class FilteredRepositoryItemsCollection<T> : IFilteredRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItems<T> _sourceItems;
        private readonly IRepositoryItemsFilter<T> _filter;
        private readonly IRepositoryItemsCollection<T> _items;

        public FilteredRepositoryItemsCollection(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;
            _filter = filter;
            // Only the items that match now are copied. Later changes arrive through the listener
            // and the handler registered below.
            _items = repositoryItemsCollectionFactory.Create(sourceItems.Where(filter.MatchesTheFilter));
            _sourceItems.ItemsEvents.AddListener(this);
            _filter.Changed += Refresh;
        }

        public int Count => _items.Count;
        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _items.ItemsEvents;
        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _items.ChangedEvent;

        public event Action Cleared { add => _items.Cleared += value; remove => _items.Cleared -= value; }
        public event RepositoryItemsAddedEventHandler<T> ItemsAdded { add => _items.ItemsAdded += value; remove => _items.ItemsAdded -= value; }
        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved { add => _items.ItemsRemoved += value; remove => _items.ItemsRemoved -= value; }
        public event Action Changed { add => _items.Changed += value; remove => _items.Changed -= value; }

        public bool Contains(T value) => _items.Contains(value);

        /// <summary>Checks every source item against the filter again.</summary>
        public void Refresh()
        {
            // Removals come first, then missing matches are appended at the end, so after a
            // refresh the order can differ from the source's. Both queries are materialised with
            // ToArray so that neither one is enumerating the collection while it is being changed.
            _items.RemoveRange(_items.Where(i => !_filter.MatchesTheFilter(i)).ToArray());
            _items.AddRange(_sourceItems.Where(i => _filter.MatchesTheFilter(i) && !_items.Contains(i)).ToArray());
        }

        /// <summary>Checks one item against the filter again.</summary>
        public void Refresh(T item)
        {
            // An item no longer in the source counts as not matching, so refreshing an item the
            // source has dropped removes it here as well.
            var matches = _sourceItems.Contains(item) && _filter.MatchesTheFilter(item);
            if (matches && !_items.Contains(item))
            {
                _items.Add(item);
            }
            else if (!matches && _items.Contains(item))
            {
                _items.Remove(item);
            }
        }

        /// <summary>
        /// Clearing the source clears everything here, because every item here came from the
        /// source.
        /// </summary>
        public void OnCollectionCleared() => _items.Clear();

        /// <summary>
        /// Only matching items are added, with no Contains check, so an item the source adds twice
        /// is held twice.
        /// </summary>
        public void OnItemsAdded(IReadOnlyCollection<T> items) => _items.AddRange(items.Where(_filter.MatchesTheFilter).ToArray());

        /// <summary>
        /// All removed items are passed on. With the factory's collection, items never held here
        /// are skipped and raise no event.
        /// </summary>
        public void OnItemsRemoved(IReadOnlyCollection<T> items) => _items.RemoveRange(items);

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            _sourceItems.ItemsEvents.RemoveListener(this);
            _filter.Changed -= Refresh;
        }
    }
}
