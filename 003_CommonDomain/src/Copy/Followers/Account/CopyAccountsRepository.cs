/*
 * Exposes every account linked to the user, from all brokers, as the set copy trading works with,
 * and forwards balance refresh requests to that same repository. It holds no state of its own.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Account
{
    /// <summary>The accounts copying works with: every account linked to the user, the copies' own sub-accounts included.</summary>
    [Export(InstanceKind.Singleton, typeof(ICopyAccountsRepository))]
    public class CopyAccountsRepository : ReadyStatusWrapper, ICopyAccountsRepository
    {
        private readonly IAccountsFromAllBrokersRepository _accountsRepository;

        /// <summary>
        /// The base also receives the wrapped repository, so this one's ready state is tied to it.
        /// </summary>
        public CopyAccountsRepository(IAccountsFromAllBrokersRepository accountsRepository) : base(accountsRepository)
        {
            _accountsRepository = accountsRepository;
        }

        /// <summary>
        /// Returns the wrapped collection itself, so its Changed event reaches subscribers such as
        /// ParentAccountsRepository directly.
        /// </summary>
        public IRepositoryItems<ICIdTraderAccount> Accounts => _accountsRepository.AllLinkedAccounts;

        public Task RequestBalanceUpdatingAsync(IPublicCancellationToken cancellationToken) => _accountsRepository.RequestBalanceUpdatingAsync(cancellationToken);
    }
}
