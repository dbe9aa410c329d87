/*
 * Exposes loginable linked accounts with an AccountUpdated event, and offers two FindTraderAccount
 * lookups: one by trader login alone and one by broker name plus login. It carries extended ready
 * status.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories.Account
{
    public interface ILoginableLinkedAccountRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }

        event System.Action<ICIdTraderAccount> AccountUpdated;

        ICIdTraderAccount FindTraderAccount(long traderLogin);

        ICIdTraderAccount FindTraderAccount(string brokerName, long traderLogin);
    }
}
