/*
 * Identifies the kind of each start or restart copying rule. Members take implicit values from
 * zero in declaration order, so inserting a member shifts every later value wherever those values
 * are stored or compared as numbers.
 */
namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation {
  public enum StartCopyRuleKind {
    CanCopyOnlyStartedStrategies,
    CanCopyIfCopyingIsEnabledForParentAccount,
    StrategyIsNotCopiedYet,
    GuestMemberBrokersCantCopyStrategies,
    UnknownMemberBrokersCantCopyStrategies,
    DemoMemberBrokerCanCopyOnlyFreeStrategies,
    IsolatedBrokerCanCopyOnlyOwnStrategies,
    CantCopyIsolatedStrategiesOfOtherBrokers,
    AccountLeverageShouldBeEqualToStrategyProviderLeverageWarning,
    NettedOrSpreadBettingAccountsAreNotAllowed,
    CopyLiveStrategyOnDemoAccountIsForbidden,
    RestartFollowerWithCollateralOverIsForbidden,
    FollowingIsInPendingStoppedState
  }
}
