/*
 * Holds the broker chat messages and keeps them in step with the loader. When the loader becomes
 * ready the last page is loaded and the repository turns ready; when it stops being ready
 * everything is reset. Older pages are requested by the oldest id held, and messages the loader
 * pushes replace any held message with the same id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Chat
{
    /// <summary>
    /// The messages of the chat with the broker: the last page once the loader is ready (ready then), older
    /// pages on request until the history has no more, and each message the hub pushes; cleared when the
    /// hub session ends.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAllChatMessageRepository))]
    public class AllChatMessageRepository : ReadyStatusProviderBase, IAllChatMessageRepository
    {
        private readonly IChatMessageLoader _loader;
        private readonly RepositoryItemsCollection<IChatMessage> _messages = new RepositoryItemsCollection<IChatMessage>();
        private bool _isLoading;
        private bool _allLoaded;

        public AllChatMessageRepository(IChatMessageLoader loader)
        {
            _loader = loader;
            loader.IsReadyChanged += OnLoaderReadyChanged;
            loader.AddedOrUpdated += AddOrUpdate;
            // Covers a loader that is already ready when this repository is built.
            if (loader.IsReady)
                _ = LoadLastMessages();
        }

        public IRepositoryItems<IChatMessage> Messages => _messages;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                if (_isLoading == value)
                    return;
                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event Action IsLoadingChanged;
        public event Action LastMessagesLoaded;

        public void StartLoadingMore()
        {
            // Paging needs a loaded first page: with no messages there is no oldest id to page
            // from.
            if (!IsReady || IsLoading || _allLoaded || _loader.IsLoadingMore || _messages.Count == 0)
                return;
            _ = LoadMore(_messages.Min(m => m.Id));
        }

        private void OnLoaderReadyChanged()
        {
            if (_loader.IsReady)
            {
                _ = LoadLastMessages();
                return;
            }

            IsReady = false;
            _allLoaded = false;
            _messages.Clear();
        }

        private async Task LoadLastMessages()
        {
            IsLoading = true;
            var messages = await _loader.LoadLastMessages(PublicCancellationToken.None);
            IsLoading = false;
            // A null result leaves IsReady as it was and raises no event.
            if (messages == null)
                return;
            _messages.Clear();
            _messages.AddRange(messages);
            IsReady = true;
            LastMessagesLoaded.Raise();
        }

        private async Task LoadMore(long oldestId)
        {
            var older = await _loader.LoadMore(oldestId, PublicCancellationToken.None);
            if (older == null)
                return;
            // An empty page marks the history complete; StartLoadingMore then does nothing until
            // the loader's readiness drops.
            _allLoaded = older.Length == 0;
            // Messages already held, such as ones pushed in the meantime, are skipped by id.
            _messages.AddRange(older.Where(m => _messages.All(known => known.Id != m.Id)));
        }

        private void AddOrUpdate(IChatMessage message)
        {
            var known = _messages.FirstOrDefault(m => m.Id == message.Id);
            // An update removes the old message and adds the new one rather than editing it in
            // place.
            if (known != null)
                _messages.Remove(known);
            _messages.Add(message);
        }
    }
}
