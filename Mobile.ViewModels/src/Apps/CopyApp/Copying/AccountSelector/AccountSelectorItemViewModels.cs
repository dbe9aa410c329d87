/*
 * View models for the two kinds of rows in the copy account selector. Each wraps an
 * ICIdTraderAccount and derives all its display text from it on every read. Broker rows show only
 * a title. Parent-account rows add the formatted balance and leverage, the live flag, and whether
 * confirmation is required.
 */
using Common.Domain.CId.Account;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    /// <summary>A row of the copy account selector: a broker header or a parent account.</summary>
    public interface ICopyAccountSelectorItemViewModel
    {
        string Title { get; }
        ICIdTraderAccount Account { get; }
    }

    public interface IBrokerAccountSelectorItemViewModel : ICopyAccountSelectorItemViewModel
    {
    }

    public interface IParentAccountSelectorItemViewModel : ICopyAccountSelectorItemViewModel
    {
        string Details { get; }
        bool IsLive { get; }
        bool IsConfirmationRequired { get; }
        IMobileCommand ConfirmationRequiredCommand { get; }
    }

    /// <summary>The broker header above its accounts (not selectable).</summary>
    public sealed class BrokerAccountSelectorItemViewModel : IBrokerAccountSelectorItemViewModel
    {
        public BrokerAccountSelectorItemViewModel(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
        /// <summary>
        /// BrokerName is used when BrokerTitle is null.
        /// </summary>
        public string Title => Account.BrokerTitle ?? Account.BrokerName;
    }

    /// <summary>An account that can invest: login as title, balance and leverage as details.</summary>
    public sealed class ParentAccountSelectorItemViewModel : IParentAccountSelectorItemViewModel
    {
        public ParentAccountSelectorItemViewModel(ICIdTraderAccount account)
        {
            Account = account;
            // Running the command does nothing. It exists only so a view can bind to its
            // can-execute state, which is true while the account needs confirmation.
            ConfirmationRequiredCommand = new MobileCommand(() => { }, () => IsConfirmationRequired);
        }

        public ICIdTraderAccount Account { get; }
        public string Title => Account.TraderLogin.ToString();
        /// <summary>
        /// The balance is formatted by CopyFormat.Money, followed by the leverage as a ratio. For
        /// example, a leverage of 100 ends the text with ", 1:100".
        /// </summary>
        public string Details => CopyFormat.Money(Account.Balance, Account.DepositCurrencyDigits, Account.DepositCurrency) + ", 1:" + Account.Leverage;
        public bool IsLive => Account.IsLive;
        /// <summary>
        /// An account needs confirmation exactly when it is marked TemporaryUnavailable.
        /// </summary>
        public bool IsConfirmationRequired => Account.TemporaryUnavailable;
        public IMobileCommand ConfirmationRequiredCommand { get; }
    }
}
