/*
 * Passes only when copying is enabled for the selected account. The flag is read through a
 * nullable value source that this rule builds from the selected-account provider. The source's
 * Invalidated event is re-raised as Updated, and Result is recomputed on every read rather than
 * cached.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Container;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class CanCopyIfCopyingIsEnabledForParentAccountRule : IStartCopyRule
    {
        private readonly ISelectedAccountCopyingEnabledValueSource _selectedAccountCopyingEnabledValueSource;

        public CanCopyIfCopyingIsEnabledForParentAccountRule(
            ISelectedAccountProvider selectedAccountProvider,
            IFactory<ISelectedAccountProvider, ISelectedAccountCopyingEnabledValueSource> selectedAccountCopyingEnabledValueSourceFactory)
        {
            // The rule creates this value source itself, which is why Dispose both unsubscribes
            // from it and disposes it.
            _selectedAccountCopyingEnabledValueSource =
                selectedAccountCopyingEnabledValueSourceFactory.Create(selectedAccountProvider);

            _selectedAccountCopyingEnabledValueSource.Invalidated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.CanCopyIfCopyingIsEnabledForParentAccount;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                var copyingIsEnabledForParentAccount = _selectedAccountCopyingEnabledValueSource.Value;
                // A null value maps to Unknown, so only a definite false reaches the Error branch
                // below.
                if (!copyingIsEnabledForParentAccount.HasValue)
                    return RuleResult.Unknown;

                if (_selectedAccountCopyingEnabledValueSource.Value != true)
                    return RuleResult.Error;
       
                return RuleResult.Valid;
            }
        }

        #endregion

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        /// <summary>
        /// Detaches the handler first, then disposes the source built in the constructor.
        /// </summary>
        public void Dispose()
        {
            _selectedAccountCopyingEnabledValueSource.Invalidated -= RaiseUpdated;
            _selectedAccountCopyingEnabledValueSource.Dispose();
        }

        #endregion
    }
}
