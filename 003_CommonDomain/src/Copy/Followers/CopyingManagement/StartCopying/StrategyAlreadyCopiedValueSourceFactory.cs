/*
 * Builds StrategyAlreadyCopiedValueSource instances by combining the shared follower repository
 * and detection service it receives by injection with the strategy and selected-account provider
 * supplied for each call. The factory keeps no reference to what it creates. Each result
 * subscribes to repository and account events, so the caller owns it and must dispose it.
 */
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;

using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    [Export("Copy", typeof(IStrategyAlreadyCopiedValueSourceFactory))]
    public class StrategyAlreadyCopiedValueSourceFactory : IStrategyAlreadyCopiedValueSourceFactory
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;

        public StrategyAlreadyCopiedValueSourceFactory(IFollowerRepository followerRepository,
                                                       IStrategyFollowerDetectionService strategyFollowerDetectionService)
        {
            _followerRepository = followerRepository;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
        }

        public IStrategyAlreadyCopiedValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider)
        {
            return new StrategyAlreadyCopiedValueSource(strategyProvider, selectedAccountProvider, _followerRepository, _strategyFollowerDetectionService);
        }
    }
}
