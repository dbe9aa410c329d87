/*
 * Errors unless the strategy provider's status is Started. The provider's Updated event is
 * re-raised as this rule's Updated, so consumers re-read Result, and Dispose removes that handler.
 */
using System;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class CanCopyOnlyStartedStrategiesRule : IStartCopyRule
    {
        private readonly IStrategyProvider _strategyProvider;

        public CanCopyOnlyStartedStrategiesRule(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;

            _strategyProvider.Updated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.CanCopyOnlyStartedStrategies;

        public event Action Updated;

        /// <summary>
        /// There is no Unknown outcome here: every status other than Started reads as Error,
        /// including any state before the provider is ready.
        /// </summary>
        public RuleResult Result => _strategyProvider.Status != StrategyProviderStatus.Started
            ? RuleResult.Error
            : RuleResult.Valid;

        #endregion

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        public void Dispose()
        {
            _strategyProvider.Updated -= RaiseUpdated;
        }

        #endregion
    }
}
