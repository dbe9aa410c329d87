/*
 * Errors when the selected account already has a follower for this strategy and that follower is
 * in Stopping status. Result first waits for the follower repository to be ready and for an
 * account to be selected. It then asks the detection service for the follower that matches this
 * strategy provider and account. Changes to the follower list, repository readiness and account
 * selection are re-raised as Updated, and Dispose removes all three handlers.
 */
using System;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class FollowingPendingStoppedRule : IStartCopyRule
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private readonly IStrategyProvider _strategyProvider;

        public FollowingPendingStoppedRule(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider,
            IFollowerRepository followerRepository,
            IStrategyFollowerDetectionService strategyFollowerDetectionService)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _followerRepository = followerRepository;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;

            _followerRepository.Followers.Changed += RaiseUpdated;
            _followerRepository.IsReadyChanged += RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.FollowingIsInPendingStoppedState;

        public RuleResult Result
        {
            get
            {
                // Readiness is checked first, so an unloaded repository gives Unknown instead of
                // the Valid that a missing follower would produce.
                if (!_followerRepository.IsReady)
                    return RuleResult.Unknown;
                var selectedAccount = _selectedAccountProvider.SelectedAccount;
                if (selectedAccount == null)
                    return RuleResult.Unknown;
                var follower =
                    _strategyFollowerDetectionService.FindFollowerForStrategyProvider(_strategyProvider, selectedAccount);
                // With no existing follower for this strategy and account, there is nothing
                // pending, so copying is allowed.
                if (follower == null) return RuleResult.Valid;
                // Only Stopping is rejected; every other status of an existing follower passes
                // this rule.
                return follower.FollowerStatus == FollowerStatus.Stopping
                    ? RuleResult.Error
                    : RuleResult.Valid;
            }
        }

        public event Action Updated;

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        public void Dispose()
        {
            _followerRepository.Followers.Changed -= RaiseUpdated;
            _followerRepository.IsReadyChanged -= RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged -= RaiseUpdated;
        }
    }
}
