/*
 * Forbids an account with Demo plant status from copying a strategy that charges any fee. The rule
 * combines strategy details with a shared nullable plant-status value source and re-raises changes
 * from both as Updated. On Dispose it only detaches its handlers and leaves the passed-in source
 * undisposed.
 */
using System;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class DemoMemberBrokerCanCopyOnlyFreeStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatuses.PlantStatus?> _selectedAccountPlantStatusValueSource;
        private readonly IStrategyProvider                        _strategyProvider;

        public DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(
            IStrategyProvider strategyProvider,
            IValueSource<PlantStatuses.PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _strategyProvider     = strategyProvider;
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;

            _strategyProvider.Updated += RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.DemoMemberBrokerCanCopyOnlyFreeStrategies;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                // The result is Unknown until both the plant status and the strategy details are
                // available.
                if (!_selectedAccountPlantStatusValueSource.Value.HasValue || _strategyProvider.Details == null)
                    return RuleResult.Unknown;

                var parentAccountPlantStatus = _selectedAccountPlantStatusValueSource.Value.Value;
                // A strategy counts as paid if any of the three rates is strictly positive. For
                // example, management 0, performance 0 and commission 0.5 is paid, while all three
                // at zero is free.
                var isPaidStrategy =
                    (_strategyProvider.Details.ManagementFeePercent > decimal.Zero)
                    || (_strategyProvider.Details.PerformanceFeePercent > decimal.Zero)
                    || (_strategyProvider.Details.CommissionRate > decimal.Zero);

                // Statuses other than Demo pass whatever the fees, and Demo with a free strategy
                // also passes.
                if (parentAccountPlantStatus == PlantStatuses.PlantStatus.Demo && isPaidStrategy)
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
