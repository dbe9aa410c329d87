/*
 * Keeps the user's top-level accounts, those with no parent account id, drawn from the copy
 * accounts and rebuilt whenever that collection changes. It also listens to each kept account's
 * Updated event. Both list rebuilds and single-account updates come out through the one
 * AccountUpdated event. FindParentAccount uses the checking service to match a follower to the
 * account it invests from.
 */
using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>The user's accounts that can invest in copies: the copy accounts that are not a copy's own sub-account.</summary>
    [Export(InstanceKind.Singleton, typeof(IParentAccountsRepository))]
    public class ParentAccountsRepository : ReadyStatusWrapper, IParentAccountsRepository
    {
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly RepositoryItemsCollection<ICIdTraderAccount> _accounts = new RepositoryItemsCollection<ICIdTraderAccount>();

        /// <summary>
        /// Readiness comes from the copy accounts repository through the base, and the first
        /// Refresh builds the list at once.
        /// </summary>
        public ParentAccountsRepository(ICopyAccountsRepository copyAccountsRepository, IParentAccountCheckingService parentAccountCheckingService)
            : base(copyAccountsRepository)
        {
            _copyAccountsRepository = copyAccountsRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
            _copyAccountsRepository.Accounts.Changed += Refresh;
            Refresh();
        }

        public IRepositoryItems<ICIdTraderAccount> Accounts => _accounts;

        public event Action AccountUpdated;

        /// <summary>
        /// Returns the first account the checking service accepts, or null when none matches, for
        /// example while the accounts are still empty.
        /// </summary>
        public ICIdTraderAccount FindParentAccount(IFollower follower) =>
            _accounts.FirstOrDefault(a => _parentAccountCheckingService.CheckIfAccountIsParentForFollower(a, follower));

        private void Refresh()
        {
            // Handlers on the old accounts are removed before clearing. An account that survives
            // the rebuild is then not subscribed twice, and dropped accounts no longer raise
            // AccountUpdated.
            foreach (var account in _accounts)
                account.Updated -= OnAccountUpdated;
            _accounts.Clear();
            // A null ParentAccountId marks an account that is not a copy's own sub-account.
            _accounts.AddRange(_copyAccountsRepository.Accounts.Where(a => a.ParentAccountId == null));
            foreach (var account in _accounts)
                account.Updated += OnAccountUpdated;
            // Fires after every rebuild as well as on single-account updates.
            AccountUpdated?.Invoke();
        }

        private void OnAccountUpdated() => AccountUpdated?.Invoke();
    }
}
