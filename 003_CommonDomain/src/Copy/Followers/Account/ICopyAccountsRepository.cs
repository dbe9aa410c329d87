/*
 * Holds copy trader accounts and reports extended readiness. Callers can request a balance update
 * asynchronously, with cancellation.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Account {
  public interface ICopyAccountsRepository : IReadyStatusProviderExtended {
    IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    Task RequestBalanceUpdatingAsync(IPublicCancellationToken cancellationToken);
  }
}
