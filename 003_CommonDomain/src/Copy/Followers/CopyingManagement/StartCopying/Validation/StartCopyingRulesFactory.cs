/*
 * Builds the full set of start-copy validation rules for one strategy provider, one account
 * selection and one plant-status source. The factory keeps only services and sub-factories that
 * are shared across rule sets; everything specific to a copy attempt arrives as arguments to
 * CreateRules. Each call returns twelve new rules that have already subscribed to their inputs in
 * their constructors, so they stay attached until the caller disposes each one.
 */
using Common.Domain.ValueSources;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.PlantStatuses;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    [Export(typeof(IStartCopyingRulesFactory))]
    public class StartCopyingRulesFactory : IStartCopyingRulesFactory
    {
        /// <summary>
        /// These dependencies are passed unchanged into the rules that need them and are not used
        /// by the factory itself.
        /// </summary>
        private readonly IFollowerRepository _followerRepository;
        private readonly IFactory<ISelectedAccountProvider, ISelectedAccountCopyingEnabledValueSource>
            _selectedAccountCopyingEnabledValueSourceFactory;

        private readonly IStrategyAlreadyCopiedValueSourceFactory _strategyAlreadyCopiedValueSourceFactory;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;

        public StartCopyingRulesFactory(
            IFactory<ISelectedAccountProvider, ISelectedAccountCopyingEnabledValueSource> selectedAccountCopyingEnabledValueSourceFactory,
            IStrategyAlreadyCopiedValueSourceFactory strategyAlreadyCopiedValueSourceFactory,
            IFollowerRepository followerRepository,
            IStrategyFollowerDetectionService strategyFollowerDetectionService)
        {
            _selectedAccountCopyingEnabledValueSourceFactory = selectedAccountCopyingEnabledValueSourceFactory;
            _strategyAlreadyCopiedValueSourceFactory         = strategyAlreadyCopiedValueSourceFactory;
            _followerRepository                              = followerRepository;
            _strategyFollowerDetectionService                = strategyFollowerDetectionService;
        }

        /// <summary>
        /// Five rules share the same plant-status source, and none of them disposes it, so its
        /// lifetime stays with the caller. The two rules given sub-factories create, and later
        /// dispose, their own value sources. No rule reads another rule's result, so the order of
        /// this list only sets the array order.
        /// </summary>
        public IStartCopyRule[] CreateRules(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider,
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource) =>
            new IStartCopyRule[]
            {
                new CanCopyOnlyStartedStrategiesRule(strategyProvider),
                new CanCopyIfCopyingIsEnabledForParentAccountRule(selectedAccountProvider, _selectedAccountCopyingEnabledValueSourceFactory),
                new StrategyIsNotCopiedYetRule(strategyProvider, selectedAccountProvider, _strategyAlreadyCopiedValueSourceFactory),
                new GuestMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
                new UnknownMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
                new CantCopyIsolatedStrategiesOfOtherBrokersRule(strategyProvider, selectedAccountPlantStatusValueSource),
                new DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(strategyProvider, selectedAccountPlantStatusValueSource),
                new AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(
                    strategyProvider,
                    selectedAccountProvider
                ),
                new IsolatedBrokerCanCopyOnlyOwnStrategiesRule(strategyProvider, selectedAccountProvider, selectedAccountPlantStatusValueSource),
                new NettedOrSpreadBettingAccountsAreNotAllowedRule(
                    selectedAccountProvider
                ),
                new CopyLiveStrategyOnDemoAccountIsForbiddenRule(strategyProvider, selectedAccountProvider),
                new FollowingPendingStoppedRule(strategyProvider, selectedAccountProvider, _followerRepository, _strategyFollowerDetectionService),
            };
    }
}
