/*
 * Forbids copying an Isolated strategy from an account whose plant status is Demo or Full. The
 * rule combines the strategy provider's details with a nullable plant-status value source that is
 * passed in and shared with other rules. Changes from both sources are re-raised as Updated.
 * Dispose detaches from both but does not dispose the value source.
 */
using System;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using static Common.Domain.Copy.PlantStatuses.PlantStatus;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class CantCopyIsolatedStrategiesOfOtherBrokersRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatuses.PlantStatus?> _selectedAccountPlantStatusValueSource;
        private readonly IStrategyProvider      _strategyProvider;

        public CantCopyIsolatedStrategiesOfOtherBrokersRule(
            IStrategyProvider strategyProvider,
            IValueSource<PlantStatuses.PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _strategyProvider     = strategyProvider;
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;

            _strategyProvider.Updated += RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.CantCopyIsolatedStrategiesOfOtherBrokers;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                // If either input is missing, the result is Unknown, so the rule never errors
                // before both the plant status and the strategy details are known.
                if (!_selectedAccountPlantStatusValueSource.Value.HasValue || _strategyProvider.Details == null)
                    return RuleResult.Unknown;

                var parentAccountPlantStatus = _selectedAccountPlantStatusValueSource.Value.Value;
                var strategyPLantStatus      = _strategyProvider.Details.PlantStatus;

                // For example, a Demo account with an Isolated strategy is Error. A Guest or
                // Isolated account with an Isolated strategy is Valid, and so is a Full account
                // with a non-Isolated strategy.
                if (parentAccountPlantStatus.In(Demo, PlantStatuses.PlantStatus.Full) && strategyPLantStatus == Isolated)
                    return RuleResult.Error;

                return RuleResult.Valid;
            }
        }

        #endregion

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        public void Dispose()
        {
            _strategyProvider.Updated -= RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }

        #endregion
    }
}
