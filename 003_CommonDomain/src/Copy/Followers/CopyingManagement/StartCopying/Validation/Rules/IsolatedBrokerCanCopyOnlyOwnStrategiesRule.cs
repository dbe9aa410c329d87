/*
 * Lets an account with Isolated plant status copy only strategies whose plant id matches the
 * account's own. The rule reads the shared plant-status value source, the selected account and the
 * strategy details. Changes from all three are re-raised as Updated. Dispose unhooks all three but
 * does not dispose the passed-in value source.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class IsolatedBrokerCanCopyOnlyOwnStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatuses.PlantStatus?> _selectedAccountPlantStatusValueSource;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyProvider _strategyProvider;

        public IsolatedBrokerCanCopyOnlyOwnStrategiesRule(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider,
            IValueSource<PlantStatuses.PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;

            _strategyProvider.Updated += RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.IsolatedBrokerCanCopyOnlyOwnStrategies;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                // The result is Unknown until both the plant status and the strategy details
                // exist; the selected account is not checked at this step.
                if (!_selectedAccountPlantStatusValueSource.Value.HasValue || _strategyProvider.Details == null)
                    return RuleResult.Unknown;

                var accountPlantId = _selectedAccountProvider.SelectedAccount?.PlantId;
                // A null selected account or a null plant id gives Error, whatever the plant
                // status.
                if (accountPlantId == null) return RuleResult.Error;
                // Plant ids are compared as strings with ordinary inequality. For example, an
                // Isolated account on plant A with a strategy on plant B is Error, while a Full
                // account with differing ids is Valid.
                return _selectedAccountPlantStatusValueSource.Value.Value == PlantStatuses.PlantStatus.Isolated &&
                       accountPlantId != _strategyProvider.Details.PlantId
                    ? RuleResult.Error
                    : RuleResult.Valid;
            }
        }

        #endregion

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        public void Dispose()
        {
            _strategyProvider.Updated -= RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged -= RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }

        #endregion
    }
}
