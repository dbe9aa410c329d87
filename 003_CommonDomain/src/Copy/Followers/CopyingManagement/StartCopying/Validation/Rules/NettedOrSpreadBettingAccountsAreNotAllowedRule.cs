/*
 * Rejects Netted and SpreadBetting accounts. Besides tracking which account is selected, the rule
 * subscribes to the selected account's own Updated event, so updates to that account also re-raise
 * Updated. UpdateSelectedAccount moves that subscription whenever the selection changes. Dispose
 * drops both the provider handler and the current account's handler.
 */
using System;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class NettedOrSpreadBettingAccountsAreNotAllowedRule : IStartCopyRule
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        /// <summary>
        /// Caches the current account, whose Updated event carries this rule's handler; it should
        /// be replaced only through UpdateSelectedAccount so the subscription moves with it.
        /// </summary>
        private ICIdTraderAccount _selectedAccount;

        public NettedOrSpreadBettingAccountsAreNotAllowedRule(ISelectedAccountProvider selectedAccountProvider)
        {
            _selectedAccountProvider = selectedAccountProvider;
            _selectedAccount = _selectedAccountProvider.SelectedAccount;
            _selectedAccountProvider.SelectedAccountChanged += UpdateSelectedAccount;
            UpdateSelectedAccount();
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.NettedOrSpreadBettingAccountsAreNotAllowed;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                if (_selectedAccount == null)
                    return RuleResult.Unknown;

                // Any account type other than Netted or SpreadBetting is Valid.
                switch (_selectedAccount.AccountType)
                {
                    case AccountType.Netted:
                    case AccountType.SpreadBetting:
                        return RuleResult.Error;
                    default:
                        return RuleResult.Valid;
                }
            }
        }

        #endregion

        /// <summary>
        /// Detaches from the old account before switching, so an account that is no longer selected
        /// stops triggering Updated. It then attaches to the new account and raises Updated once.
        /// </summary>
        private void UpdateSelectedAccount()
        {
            if (_selectedAccount != null)
                _selectedAccount.Updated -= RaiseUpdated;
            _selectedAccount = _selectedAccountProvider.SelectedAccount;
            if (_selectedAccount != null)
                _selectedAccount.Updated += RaiseUpdated;
            RaiseUpdated();
        }

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        public void Dispose()
        {
            _selectedAccountProvider.SelectedAccountChanged -= UpdateSelectedAccount;
            if (_selectedAccount != null)
                _selectedAccount.Updated -= RaiseUpdated;
        }

        #endregion
    }
}
