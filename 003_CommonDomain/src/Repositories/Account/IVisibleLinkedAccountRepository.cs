/*
 * Exposes visible linked accounts as IRepositoryItems of ICIdTraderAccount, with extended ready
 * status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories.Account
{
    public interface IVisibleLinkedAccountRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    }
}
