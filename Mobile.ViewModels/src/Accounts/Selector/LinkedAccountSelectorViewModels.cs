/*
 * Builds the rows of the account selectors. Each LinkedAccountViewModel wraps one trader account
 * and owns a BrokerLogoViewModel built from that account's broker title. The logo's initial and
 * colour are computed once, in its constructor. The row reads its text and flags from the account
 * on every get; when the account raises Updated, the row announces all its properties as changed
 * at once. IsConfirmationRequired is fixed when the row is built, so a row whose confirmation
 * state changes has to be rebuilt.
 */
using System;
using System.ComponentModel;
using Common.Domain.Broker;
using Common.Domain.CId.Account;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Accounts.Selector
{
    public interface IBrokerLogoViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }
        string FirstLetterOfBrokerTitle { get; }
        IBrokerLogo PlatformImageWrapper { get; }
        Argb Argb { get; }
    }

    /// <summary>
    /// The broker's logo: its image when the broker has one, else its initial on a background
    /// whose colour follows from the broker's title (so a broker keeps its colour everywhere).
    /// </summary>
    public sealed class BrokerLogoViewModel : NotifyPropertyChangedBase, IBrokerLogoViewModel
    {
        /// <summary>
        /// The hash below picks one of these eight entries, so adding or reordering entries changes
        /// the colour of every broker.
        /// </summary>
        private static readonly Argb[] Palette =
        {
            Argb.From(255, 0x1E, 0x88, 0xE5), Argb.From(255, 0x43, 0xA0, 0x47), Argb.From(255, 0xF4, 0x51, 0x1E), Argb.From(255, 0x8E, 0x24, 0xAA),
            Argb.From(255, 0x00, 0x89, 0x7B), Argb.From(255, 0xC0, 0xCA, 0x33), Argb.From(255, 0x6D, 0x4C, 0x41), Argb.From(255, 0xD8, 0x1B, 0x60)
        };

        public BrokerLogoViewModel(string brokerTitle, IBrokerLogo logo = null)
        {
            // A null or empty title gives an empty initial; without a logo image, that also makes
            // IsVisible false.
            FirstLetterOfBrokerTitle = string.IsNullOrEmpty(brokerTitle) ? string.Empty : brokerTitle.Substring(0, 1).ToUpperInvariant();
            PlatformImageWrapper = logo;
            // Worked example for the title "ab": 0*31+65 = 65, then 65*31+66 = 2081, and 2081 % 8
            // = 1, so it gets the second entry. Uppercasing gives "AB" and "ab" the same colour.
            var hash = 0;
            foreach (var c in brokerTitle ?? string.Empty)
                hash = unchecked(hash * 31 + char.ToUpperInvariant(c));
            // unchecked lets long titles wrap past int.MaxValue; masking off the sign bit keeps a
            // wrapped negative hash from becoming a negative index.
            Argb = Palette[(hash & int.MaxValue) % Palette.Length];
        }

        public bool IsVisible => PlatformImageWrapper != null || FirstLetterOfBrokerTitle.Length > 0;
        public string FirstLetterOfBrokerTitle { get; }
        public IBrokerLogo PlatformImageWrapper { get; }
        public Argb Argb { get; }
    }

    public interface ILinkedAccountViewModel : INotifyPropertyChanged
    {
        ICIdTraderAccount Account { get; }
        string Title { get; }
        string TitleWithBrokerName { get; }
        string ShortDetailsText { get; }
        bool IsLive { get; }
        bool IsSwapFree { get; }
        bool TemporaryUnavailable { get; }
        bool IsUnavailable { get; }
        bool IsConfirmationRequired { get; }
        IBrokerLogoViewModel BrokerLogoViewModel { get; }
        IMobileCommand ConfirmationRequiredCommand { get; }
    }

    /// <summary>
    /// A trading account of the hub user in the account selectors: its login, broker and kind. An
    /// account that is shared with the user and not yet accepted needs confirmation first and is
    /// unavailable until then, as is an account the hub marks temporarily unavailable.
    /// </summary>
    public sealed class LinkedAccountViewModel : NotifyPropertyChangedBase, ILinkedAccountViewModel
    {
        public LinkedAccountViewModel(ICIdTraderAccount account, bool isConfirmationRequired, Action<ICIdTraderAccount> confirm)
        {
            Account = account;
            IsConfirmationRequired = isConfirmationRequired;
            BrokerLogoViewModel = new BrokerLogoViewModel(account.BrokerTitle);
            // Because IsConfirmationRequired never changes, the command is executable either for
            // the row's whole life or never.
            ConfirmationRequiredCommand = new MobileCommand(() => confirm(account), () => IsConfirmationRequired);
            account.Updated += OnAccountUpdated;
        }

        public ICIdTraderAccount Account { get; }

        /// <summary>
        /// Worked example: login 12345 with name "Main" gives "12345 Main"; with a null or empty
        /// name it gives "12345".
        /// </summary>
        public string Title => string.IsNullOrEmpty(Account.AccountName) ? Account.TraderLogin.ToString() : Account.TraderLogin + " " + Account.AccountName;

        public string TitleWithBrokerName => Account.TraderLogin + " · " + Account.BrokerTitle;

        /// <summary>
        /// Worked example: a live EUR account with leverage 100 reads "Live, EUR, 1:100".
        /// </summary>
        public string ShortDetailsText => (Account.IsLive ? "Live" : "Demo") + ", " + Account.DepositCurrency + ", 1:" + Account.Leverage;

        public bool IsLive => Account.IsLive;

        public bool IsSwapFree => Account.IsSwapFree;

        public bool TemporaryUnavailable => Account.TemporaryUnavailable;

        /// <summary>
        /// The selector's CurrentAccount setter ignores picks of rows where this is true, so they
        /// never start a sign-in.
        /// </summary>
        public bool IsUnavailable => TemporaryUnavailable || IsConfirmationRequired;

        public bool IsConfirmationRequired { get; }

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }

        public IMobileCommand ConfirmationRequiredCommand { get; }

        private void OnAccountUpdated()
        {
            // An empty property name tells bindings that every property may have changed, so all
            // the derived texts and flags are read again.
            RaisePropertyChanged(string.Empty);
        }
    }
}
