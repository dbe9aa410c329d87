/*
 * Loads chat messages three ways, each cancellable and returning an array: the last messages, more
 * relative to an oldest id, and new ones only. AddedOrUpdated pushes single messages, and
 * IsLoadingMore reports paging.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Chat
{
    public interface IChatMessageLoader : IReadyStatusProviderExtended
    {
        bool IsLoadingMore { get; }
        event Action<IChatMessage> AddedOrUpdated;
        Task<IChatMessage[]> LoadLastMessages(IPublicCancellationToken cancellationToken);
        Task<IChatMessage[]> LoadMore(long oldestId, IPublicCancellationToken cancellationToken);
        Task<IChatMessage[]> LoadNewOnly(IPublicCancellationToken cancellationToken);
    }
}
