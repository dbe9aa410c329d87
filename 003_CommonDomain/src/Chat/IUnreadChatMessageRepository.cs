/*
 * Keeps unread chat messages in a domain-object dictionary with ready status, plus a Clear call.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections.Dictionary;

namespace Common.Domain.Chat
{
    public interface IUnreadChatMessageRepository : IReadyStatusProviderExtended
    {
        IRepositoryDomainObjectsDictionary<IChatMessage> Messages { get; }
        void Clear();
    }
}
