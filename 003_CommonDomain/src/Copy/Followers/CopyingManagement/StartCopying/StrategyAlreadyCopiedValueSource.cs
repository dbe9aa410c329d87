/*
 * Keeps a cached tri-state answer to whether the given strategy is already followed from the
 * currently selected account. The cache is invalidated whenever the follower collection changes,
 * the follower repository's ready status changes, or the selected account changes. The next read
 * then recomputes the value on the main thread. The value is null while the answer cannot be
 * known, and Dispose removes all three subscriptions.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;

using Core.Framework.Extension.Threading;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public class StrategyAlreadyCopiedValueSource : ValueSourcePerDependency<bool?>, IStrategyAlreadyCopiedValueSource, IIsReadyChangedListener, IRepositoryItemsChangedEventListener
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private readonly IStrategyProvider _strategyProvider;

        public StrategyAlreadyCopiedValueSource(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider, IFollowerRepository followerRepository,
                                                IStrategyFollowerDetectionService strategyFollowerDetectionService)
            : base(ThreadKind.Main)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _followerRepository = followerRepository;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;

            // Subscribing in the constructor ties this instance to the repository's lifetime until
            // Dispose is called.
            _followerRepository.Followers.ChangedEvent.AddListener(this, true);
            _followerRepository.IsReadyChangedEvent.AddListener(this, true);
            _selectedAccountProvider.SelectedAccountChanged += Invalidate;
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            Invalidate();
        }

        public void OnCollectionChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// Null means unknown: either the follower repository has not loaded yet or no account is
        /// selected. True or false comes only from the detection service.
        /// </summary>
        protected override bool? CalculateValue()
        {
            if (_followerRepository.IsNotReady())
            {
                return null;
            }

            var cIdTraderAccount = _selectedAccountProvider.SelectedAccount;
            if (cIdTraderAccount == null)
            {
                return null;
            }

            return _strategyFollowerDetectionService.IsStrategyIsFollowedFromAccount(_strategyProvider, cIdTraderAccount);
        }

        /// <summary>
        /// Listeners are removed before the base is disposed, so a late repository or account
        /// change cannot invalidate a disposed source.
        /// </summary>
        public override void Dispose()
        {
            _followerRepository.Followers.ChangedEvent.RemoveListener(this);
            _followerRepository.IsReadyChangedEvent.RemoveListener(this);
            _selectedAccountProvider.SelectedAccountChanged -= Invalidate;

            base.Dispose();
        }
    }
}
