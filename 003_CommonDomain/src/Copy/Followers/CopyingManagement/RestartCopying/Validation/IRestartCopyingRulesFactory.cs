/*
 * Builds the start-copy rule set that validates a restart for an existing follower. It takes the
 * selected account provider and a value source for that account's plant status, whose value may be
 * null.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation {
  public interface IRestartCopyingRulesFactory {
    IStartCopyRule[] CreateRules(IFollower follower, ISelectedAccountProvider selectedAccountProvider, IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource);
  }
}
