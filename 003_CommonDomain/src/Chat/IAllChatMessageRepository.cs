/*
 * Holds loaded chat messages with loading and ready status. StartLoadingMore returns void, so its
 * progress shows only through that status and events such as LastMessagesLoaded.
 */
using System;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Application.Ready;

namespace Common.Domain.Chat
{
    public interface IAllChatMessageRepository : ILoadingStatusProvider, IReadyStatusProviderExtended
    {
        IRepositoryItems<IChatMessage> Messages { get; }
        void StartLoadingMore();
        event Action LastMessagesLoaded;
    }
}
