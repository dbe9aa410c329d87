/*
 * Exposes trading accounts as IRepositoryItems of ICIdTraderAccount, plus an AccountUpdated event
 * that carries the changed account, with extended ready status.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories.Account
{
    public interface IAvailableTradingAccountsRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }

        event System.Action<ICIdTraderAccount> AccountUpdated;
    }
}
