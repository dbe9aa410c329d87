/*
 * Builds the rule set that validates a new copy of a strategy provider, using the selected account
 * provider and a nullable plant status source for that account. The restart rules factory has the
 * same shape but takes a follower in place of the provider.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation {
  public interface IStartCopyingRulesFactory {
    IStartCopyRule[] CreateRules(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider, IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource);
  }
}
