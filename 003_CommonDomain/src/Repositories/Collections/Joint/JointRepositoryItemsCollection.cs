/*
 * Joins several sources into one collection. Each source gets a listener that copies its current
 * items into the shared internal collection and then mirrors its adds and removes. Each listener
 * also keeps its own list of what it contributed, so a clear of one source takes out only that
 * source's items. At the start, items come in source order; later additions are appended. Dispose
 * detaches every listener and also disposes any source that is disposable, so the joint collection
 * takes ownership of its sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories.Collections.Joint
{
    /// <summary>
    /// Every Create call gets a new, empty internal collection, so joint collections never share
    /// items.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IJointRepositoryItemsCollectionFactory))]
    public class JointRepositoryItemsCollectionFactory : IJointRepositoryItemsCollectionFactory
    {
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

        public JointRepositoryItemsCollectionFactory(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        public IJointRepositoryItemsCollection<T> Create<T>(params IRepositoryItems<T>[] itemsCollections) =>
            new JointRepositoryItemsCollection<T>(itemsCollections, _repositoryItemsCollectionFactory.Create<T>());
    }

    /// <summary>
    /// The items of the sources, the first source's first, kept up to date as each source changes: a source that is
    /// cleared takes only its own items out.
    /// </summary>
    public class JointRepositoryItemsCollection<T> : IJointRepositoryItemsCollection<T>
    {
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        private readonly List<SourceListener> _listeners;

        public JointRepositoryItemsCollection(IEnumerable<IRepositoryItems<T>> sources, IRepositoryItemsCollection<T> internalCollection)
        {
            _internalCollection = internalCollection;
            // ToList builds all the listeners now, in source order. A lazy Select would create no
            // listener until it was enumerated, which would leave the collection empty and
            // unsubscribed.
            _listeners = sources.Select(source => new SourceListener(source, _internalCollection)).ToList();
        }

        public IEnumerator<T> GetEnumerator() => _internalCollection.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public int Count => _internalCollection.Count;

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

        /// <summary>
        /// Besides unsubscribing, each listener disposes its source.
        /// </summary>
        public void Dispose()
        {
            foreach (var listener in _listeners)
                listener.Dispose();
        }

        /// <summary>Mirrors one source: it remembers that source's items, so a clear of the source removes just those.</summary>
        private sealed class SourceListener : IRepositoryItemsEventsListener<T>, IDisposable
        {
            private readonly IRepositoryItems<T> _source;
            private readonly IRepositoryItemsCollection<T> _target;
            /// <summary>
            /// The target holds items from every source, so this list is the only record of which
            /// items came from this source. It is filled from a snapshot at construction.
            /// </summary>
            private readonly List<T> _items;

            public SourceListener(IRepositoryItems<T> source, IRepositoryItemsCollection<T> target)
            {
                _source = source;
                _target = target;
                _items = source.ToList();
                _target.AddRange(_items);
                _source.ItemsEvents.AddListener(this);
            }

            public void OnCollectionCleared()
            {
                // Copied before the clear, because passing _items itself would hand the target an
                // empty list. For example, with a source that had [x, y], the target loses just x
                // and y.
                var items = _items.ToList();
                _items.Clear();
                _target.RemoveRange(items);
            }

            public void OnItemsAdded(IReadOnlyCollection<T> items)
            {
                _items.AddRange(items);
                _target.AddRange(items);
            }

            public void OnItemsRemoved(IReadOnlyCollection<T> items)
            {
                // List.Remove drops one occurrence per removed item, so an item added twice and
                // removed once stays tracked once.
                foreach (var item in items)
                    _items.Remove(item);
                _target.RemoveRange(items);
            }

            public void Dispose()
            {
                _source.ItemsEvents.RemoveListener(this);
                // Disposes the source only when it implements IDisposable.
                _source.DisposeIfDisposable();
            }
        }
    }
}
