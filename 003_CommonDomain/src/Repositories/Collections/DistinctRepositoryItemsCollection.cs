/*
 * Keeps a deduplicated mirror of another repository item collection. The constructor fills an
 * internal collection, made by the factory, with the source's distinct items and then registers
 * itself as a listener on the source's item events. The OnCollectionCleared, OnItemsAdded and
 * OnItemsRemoved callbacks replay each source change onto the internal collection. Enumeration,
 * Count and every event exposed here are forwarded to the internal collection, so subscribers
 * observe the deduplicated view rather than the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Domain.Repositories.Collections
{
    public class DistinctRepositoryItemsCollection<T> : IDistinctRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        private readonly IRepositoryItems<T> _sourceItems;

        public DistinctRepositoryItemsCollection(IRepositoryItems<T> sourceItems,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;
            // This must run before AddListener below, because the listener callbacks write to
            // _internalCollection. For example, a source holding a, a, b starts the view as a, b.
            _internalCollection = repositoryItemsCollectionFactory.Create(_sourceItems.Distinct());

            _sourceItems.ItemsEvents.AddListener(this);
        }

        public IEnumerator<T> GetEnumerator() => _internalCollection.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public int Count => _internalCollection.Count;

        /// <summary>
        /// Events and change notifications come from the internal collection, not the source, so
        /// they fire after deduplication.
        /// </summary>
        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _internalCollection.ItemsEvents;
        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _internalCollection.ChangedEvent;

        public event Action Cleared
        {
            add => _internalCollection.Cleared += value;
            remove => _internalCollection.Cleared -= value;
        }

        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add => _internalCollection.ItemsAdded += value;
            remove => _internalCollection.ItemsAdded -= value;
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add => _internalCollection.ItemsRemoved += value;
            remove => _internalCollection.ItemsRemoved -= value;
        }

        public event Action Changed
        {
            add => _internalCollection.Changed += value;
            remove => _internalCollection.Changed -= value;
        }

        public void OnCollectionCleared()
        {
            _internalCollection.Clear();
        }

        public void OnItemsAdded([NotNull] IReadOnlyCollection<T> items)
        {
            // Drops repeats inside the batch and items already in the view, so adding b, c, c to a
            // view of a, b appends only c.
            var distinctItems = items
                .Distinct()
                .Where(item => !_internalCollection.Contains(item));
            _internalCollection.AddRange(distinctItems);
        }

        public void OnItemsRemoved([NotNull] IReadOnlyCollection<T> items)
        {
            _internalCollection.RemoveRange(items.Distinct());
        }

        public void Dispose()
        {
            // Unsubscribes before handing the source to DisposeIfDisposable, so no source event
            // reaches this object during disposal, and the source's lifetime ends with this
            // collection.
            _sourceItems.ItemsEvents.RemoveListener(this);
            _sourceItems.DisposeIfDisposable();
        }
    }
}
