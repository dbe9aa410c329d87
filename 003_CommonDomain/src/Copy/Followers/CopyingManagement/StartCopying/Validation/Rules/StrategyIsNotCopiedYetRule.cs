/*
 * Errors when the strategy is already copied for the selected account. The check uses a nullable
 * value source that this rule builds from the strategy and account providers. The source's
 * Invalidated event is re-raised as Updated, and Dispose unhooks the handler and disposes the
 * source the rule created.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class StrategyIsNotCopiedYetRule : IStartCopyRule
    {
        private readonly IStrategyAlreadyCopiedValueSource _strategyAlreadyCopiedValueSource;

        public StrategyIsNotCopiedYetRule(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider,
            IStrategyAlreadyCopiedValueSourceFactory strategyAlreadyCopiedValueSourceFactory)
        {
            // Built once per rule instance, so each rule owns its own source and disposes it.
            _strategyAlreadyCopiedValueSource =
                strategyAlreadyCopiedValueSourceFactory.Create(strategyProvider, selectedAccountProvider);

            _strategyAlreadyCopiedValueSource.Invalidated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.StrategyIsNotCopiedYet;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                var alreadyCopied = _strategyAlreadyCopiedValueSource.Value;
                // A null value means the copied state is not known yet, and it is reported as
                // Unknown.
                if (!alreadyCopied.HasValue)
                    return RuleResult.Unknown;

                // Only a definite false passes; true gives Error.
                if (_strategyAlreadyCopiedValueSource.Value != false)
                    return RuleResult.Error;
                   
                return RuleResult.Valid;
            }
        }

        #endregion

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        public void Dispose()
        {
            _strategyAlreadyCopiedValueSource.Invalidated -= RaiseUpdated;
            _strategyAlreadyCopiedValueSource.Dispose();
        }

        #endregion
    }
}
