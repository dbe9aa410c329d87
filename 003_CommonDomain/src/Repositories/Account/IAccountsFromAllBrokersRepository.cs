/*
 * Exposes linked accounts from all brokers as IRepositoryItems of ICIdTraderAccount, with ready
 * status from IReadyStatusProvider. Two async methods request balance updates or account updates,
 * and each can be cancelled through an IPublicCancellationToken.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Repositories.Account
{
    public interface IAccountsFromAllBrokersRepository : IReadyStatusProvider
    {
        IRepositoryItems<ICIdTraderAccount> AllLinkedAccounts { get; }

        Task RequestBalanceUpdatingAsync(IPublicCancellationToken cancellationToken);
        Task RequestsAccountsUpdatingAsync(IPublicCancellationToken cancellationToken);
    }
}
