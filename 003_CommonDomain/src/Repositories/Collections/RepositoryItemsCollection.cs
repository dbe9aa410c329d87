/*
 * Holds items in a list and reports each change to two kinds of subscriber: plain C# events and
 * listener registries. Every change to the list raises its specific C# event first, then the item
 * listeners, then Changed, and last the changed listeners. A change that touches nothing raises
 * nothing. The factory creates either an empty collection or one pre-filled from a sequence
 * without raising events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Repositories.Collections
{
    [Export(InstanceKind.Singleton, typeof(IRepositoryItemsCollectionFactory))]
    public class RepositoryItemsCollectionFactory : IRepositoryItemsCollectionFactory
    {
        public IRepositoryItemsCollection<T> Create<T>() => new RepositoryItemsCollection<T>();

        public IRepositoryItemsCollection<T> Create<T>(IEnumerable<T> items) => new RepositoryItemsCollection<T>(items);
    }

    /// <summary>
    /// A list of items that tells its listeners of each change: first the item events
    /// (cleared, added, removed), then the changed event.
    /// </summary>
    public class RepositoryItemsCollection<T> : IRepositoryItemsCollection<T>
    {
        private readonly List<T> _items;
        private readonly Event<IRepositoryItemsEventsListener<T>> _itemsEvents = new Event<IRepositoryItemsEventsListener<T>>(ThreadKind.Default);
        private readonly Event<IRepositoryItemsChangedEventListener> _changedEvent = new Event<IRepositoryItemsChangedEventListener>(ThreadKind.Default);

        public RepositoryItemsCollection()
            : this(Enumerable.Empty<T>())
        {
        }

        public RepositoryItemsCollection(IEnumerable<T> items)
        {
            _items = new List<T>(items);
        }

        public int Count => _items.Count;

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _itemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _changedEvent;

        public event Action Cleared;
        public event RepositoryItemsAddedEventHandler<T> ItemsAdded;
        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved;
        public event Action Changed;

        /// <summary>
        /// Routed through AddRange so that a single item raises the same events, with a one-element
        /// array.
        /// </summary>
        public void Add(T item) => AddRange(new[] { item });

        public void AddRange(IEnumerable<T> items)
        {
            // Enumerated once, so a lazy query runs a single time and every handler gets the same
            // array. Duplicates are kept.
            var added = items.ToArray();
            if (added.Length == 0)
            {
                return;
            }

            _items.AddRange(added);
            ItemsAdded?.Invoke(added);
            _itemsEvents.ForEachListener(l => l.OnItemsAdded(added));
            RaiseChanged();
        }

        public void Remove(T item) => RemoveRange(new[] { item });

        public void RemoveRange(IEnumerable<T> items)
        {
            // The Where keeps only items that were actually found. Each List.Remove takes the
            // first occurrence. For example, removing [a, c] from [a, b, a] leaves [b, a] and
            // reports only [a].
            var removed = items.Where(_items.Remove).ToArray();
            if (removed.Length == 0)
            {
                return;
            }

            ItemsRemoved?.Invoke(removed);
            _itemsEvents.ForEachListener(l => l.OnItemsRemoved(removed));
            RaiseChanged();
        }

        public void Clear()
        {
            // An empty collection returns here, so clearing it raises no events.
            if (_items.Count == 0)
            {
                return;
            }

            _items.Clear();
            // Listeners are not told which items were dropped. A listener that needs them must
            // track them itself.
            Cleared?.Invoke();
            _itemsEvents.ForEachListener(l => l.OnCollectionCleared());
            RaiseChanged();
        }

        public int IndexOf(T item) => _items.IndexOf(item);

        public T GetByIndex(int index) => _items[index];

        public bool Contains(T item) => _items.Contains(item);

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void RaiseChanged()
        {
            Changed?.Invoke();
            _changedEvent.ForEachListener(l => l.OnCollectionChanged());
        }
    }
}
