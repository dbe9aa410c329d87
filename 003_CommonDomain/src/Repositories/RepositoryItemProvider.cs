/*
 * Tracks one repository item by id and keeps it current. UpdateState fetches the item through the
 * id provider whenever the provider's readiness changes or ItemId is set to a new value, assigns
 * it to Item, and then copies the provider's readiness. The Item setter moves the Updated
 * subscription from the old item to the new one, so only the current item's updates are forwarded
 * as ItemUpdated, and it raises ItemReplaced on every assignment. Construction and Dispose assert
 * the main thread.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;

namespace Common.Domain.Repositories
{
    public interface IRepositoryItemProvider<out T> : IReadyStatusProviderExtended, IDisposable where T : class
    {
        long ItemId { get; set; }
        [CanBeNull, ItemNotNull]
        T Item { get; }

        /// <summary>
        /// Item update event. Draft Is not counted
        /// </summary>
        event Action ItemUpdated;

        event Action ItemReplaced;

        [Obsolete("Use ItemUpdated or ItemReplaced events instead")]
        event Action ItemUpdatedOrReplaced;
    }

    /// <summary>
    /// Provides single repository item
    /// </summary>
    /// <typeparam name="T">Repository item type</typeparam>
    public class RepositoryItemProvider<T> : ReadyStatusProviderBase, IRepositoryItemProvider<T> where T : class, INotifyUpdated
    {
        private readonly IItemByIdProvider<T> _itemByIdProvider;

        private T _item;
        private long _itemId;

        public RepositoryItemProvider(long itemId, IItemByIdProvider<T> itemByIdProvider)
            : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();
            _itemId = itemId;
            _itemByIdProvider = itemByIdProvider;
            _itemByIdProvider.IsReadyChanged += UpdateState;
            UpdateState();
        }

        [Obsolete("Use ItemUpdated or ItemReplaced events instead")]
        public event Action ItemUpdatedOrReplaced;
        public event Action ItemUpdated;
        public event Action ItemReplaced;

        /// <summary>
        /// Item Id
        /// </summary>
        public long ItemId
        {
            get => _itemId;
            set
            {
                // Setting the same id does nothing, so no refetch happens and no events are
                // raised.
                if (_itemId == value)
                {
                    return;
                }

                _itemId = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Instance of the repository item.
        /// May be null if there is no item with such id in the repository.
        /// </summary>
        public T Item
        {
            get
            {
                ThreadAssert.IsMain();
                return _item;
            }
            private set
            {
                // Detaching from the old item keeps its later updates from being reported after it
                // has been replaced.
                if (_item != null)
                {
                    _item.Updated -= OnUpdated;
                }
                _item = value;
                if (_item != null)
                {
                    _item.Updated += OnUpdated;
                }
                // ItemReplaced fires on every assignment, including null to null, and ItemUpdated
                // follows only for a non-null item. For example, replacing item A with null raises
                // ItemReplaced and ItemUpdatedOrReplaced but not ItemUpdated.
                ItemReplaced.Raise();
                ItemUpdatedOrReplaced.Raise();
                if (_item != null)
                {
                    ItemUpdated.Raise();
                }
            }
        }

        private async void UpdateState()
        {
            // Item is assigned before IsReady, so ItemReplaced handlers still see the previous
            // readiness. While the provider is not ready, the item becomes null without a lookup.
            Item = _itemByIdProvider.IsReady ? await _itemByIdProvider.TryGetAsync(_itemId) : null;
            IsReady = _itemByIdProvider.IsReady;
        }

        private void OnUpdated()
        {
            ItemUpdated.Raise();
            ItemUpdatedOrReplaced.Raise();
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            if (_item != null)
            {
                _item.Updated -= OnUpdated;
            }
            _itemByIdProvider.IsReadyChanged -= UpdateState;
        }
    }
}
