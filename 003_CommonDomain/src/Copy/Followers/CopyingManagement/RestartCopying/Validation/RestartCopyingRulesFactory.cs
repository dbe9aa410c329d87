/*
 * Builds the fixed set of eleven rules that decide whether copying may restart for a follower.
 * Each call creates new rule instances. The strategy provider comes from the follower. The
 * caller's selected account provider and plant-status value source are shared among the rules that
 * need them. The factory keeps no reference to what it creates. The caller owns the rules and the
 * shared source, subscribes to the rules, and disposes them. The array order is kept as the order
 * of ViolatedRules in CanRestartCopyValidator.
 */
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.Rules;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
	[Export(InstanceKind.InstancePerDependency, typeof(IRestartCopyingRulesFactory))]
	public class RestartCopyingRulesFactory : IRestartCopyingRulesFactory
	{
		private readonly IFollowerRepository _followerRepository;
		private readonly IRestartCopyingAllowedByCollateralFlagCalculator _restartCopyingAllowedByCollateralFlagCalculator;
		private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;

		public RestartCopyingRulesFactory(
			IRestartCopyingAllowedByCollateralFlagCalculator restartCopyingAllowedByCollateralFlagCalculator,
			IFollowerRepository followerRepository,
			IStrategyFollowerDetectionService strategyFollowerDetectionService)
		{
			_restartCopyingAllowedByCollateralFlagCalculator = restartCopyingAllowedByCollateralFlagCalculator;
			_followerRepository = followerRepository;
			_strategyFollowerDetectionService = strategyFollowerDetectionService;
		}

		public IStartCopyRule[] CreateRules(
			IFollower follower,
			ISelectedAccountProvider selectedAccountProvider,
			IValueSource<PlantStatuses.PlantStatus?> selectedAccountPlantStatusValueSource)
		{
			// Read once, so every rule in this set works on the same strategy provider instance.
			var strategyProvider = follower.StrategyProvider;
			// Rules get only the inputs they read. Several take the same value source, so one
			// change in plant status can fire Updated from several rules, and each of those
			// triggers its own re-evaluation in the validator.
			return new IStartCopyRule[]
			{
				new CanCopyOnlyStartedStrategiesRule(strategyProvider),
				new GuestMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
				new UnknownMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
				new CantCopyIsolatedStrategiesOfOtherBrokersRule(strategyProvider, selectedAccountPlantStatusValueSource),
				new DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(strategyProvider, selectedAccountPlantStatusValueSource),
				new AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(strategyProvider, selectedAccountProvider),
				new IsolatedBrokerCanCopyOnlyOwnStrategiesRule(strategyProvider, selectedAccountProvider, selectedAccountPlantStatusValueSource),
				new NettedOrSpreadBettingAccountsAreNotAllowedRule(selectedAccountProvider),
				new CopyLiveStrategyOnDemoAccountIsForbiddenRule(strategyProvider, selectedAccountProvider),
				new CanRestartFollowerWithCollateralOverRule(follower, _restartCopyingAllowedByCollateralFlagCalculator),
				new FollowingPendingStoppedRule(strategyProvider, selectedAccountProvider, _followerRepository, _strategyFollowerDetectionService)
			};
		}
	}
}
