/*
 * Compares the selected account's leverage with the strategy's leverage and reports a Warning
 * rather than an Error when the account's is lower. Strategy updates and account-selection changes
 * are re-raised as this rule's Updated event so a consumer can re-read Result, which is computed
 * fresh on each read; Dispose detaches both handlers.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule : IStartCopyRule
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyProvider        _strategyProvider;

        public AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(
            IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider)
        {
            _strategyProvider        = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;

            // Subscribing here ties the rule to both sources' events until Dispose is called.
            _strategyProvider.Updated        += RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind =>
            StartCopyRuleKind.AccountLeverageShouldBeEqualToStrategyProviderLeverageWarning;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                // Missing strategy details give Error, and this check runs before the account
                // check, so details that are absent win over an account that is absent.
                if (_strategyProvider.Details == null)
                    return RuleResult.Error;

                if (_selectedAccountProvider.SelectedAccount == null)
                    return RuleResult.Unknown;

                var accountLeverage = _selectedAccountProvider.SelectedAccount.Leverage;
                var strategyLeverage = _strategyProvider.Details.Leverage;

                // Account leverage is cast to decimal for the comparison. For example, account 200
                // against strategy 100 is Valid, 100 against 100 is Valid, and 50 against 100
                // gives Warning.
                if ((decimal) accountLeverage >= strategyLeverage) return RuleResult.Valid;

                return RuleResult.Warning;
            }
        }

        #endregion

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        public void Dispose()
        {
            _strategyProvider.Updated        -= RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged -= RaiseUpdated;
        }

        #endregion
    }
}
