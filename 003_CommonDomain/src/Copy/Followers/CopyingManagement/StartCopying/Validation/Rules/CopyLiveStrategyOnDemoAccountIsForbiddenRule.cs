/*
 * Errors only when a strategy flagged LiveOnly is paired with a selected account that is not live.
 * Strategy details and the selected account are read on each Result access. Strategy updates and
 * account changes are re-raised as Updated, and Dispose detaches both handlers.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class CopyLiveStrategyOnDemoAccountIsForbiddenRule : IStartCopyRule
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyProvider        _strategyProvider;

        public CopyLiveStrategyOnDemoAccountIsForbiddenRule(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider)
        {
            _strategyProvider        = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;

            _strategyProvider.Updated        += RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.CopyLiveStrategyOnDemoAccountIsForbidden;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                // Without strategy details the rule reports Valid, not Unknown, so it does not
                // block while the details are missing.
                if (_strategyProvider.Details == null)
                    return RuleResult.Valid;

                // Details are present but no account is selected, so the outcome cannot be decided
                // yet.
                if (_selectedAccountProvider.SelectedAccount == null)
                    return RuleResult.Unknown;

                // These checks walk the four IsLive/LiveOnly combinations. Both non-LiveOnly cases
                // pass, a non-live account with a LiveOnly strategy fails, and a live account with
                // a LiveOnly strategy falls through to the final Valid.
                if (_selectedAccountProvider.SelectedAccount.IsLive && _strategyProvider.Details.LiveOnly == false)
                    return RuleResult.Valid;

                if (_selectedAccountProvider.SelectedAccount.IsLive == false && _strategyProvider.Details.LiveOnly == false)
                    return RuleResult.Valid;

                if (_selectedAccountProvider.SelectedAccount.IsLive == false && _strategyProvider.Details.LiveOnly)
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
            _selectedAccountProvider.SelectedAccountChanged -= RaiseUpdated;
        }

        #endregion
    }
}
