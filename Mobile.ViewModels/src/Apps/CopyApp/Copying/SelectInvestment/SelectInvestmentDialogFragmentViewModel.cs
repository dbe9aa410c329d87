/*
 * Builds the dialog that asks which investment to open when several followers copy the same
 * strategy. Each follower is paired with the first of the given accounts that the checking service
 * accepts as its parent. Followers with no such account are dropped, and the rest are grouped into
 * broker sections. Tapping a row closes the dialog and then passes that follower to the caller's
 * callback; Cancel only closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    /// <summary>An investment to pick: the account it invests from, and its copy trading account.</summary>
    public interface ISelectInvestmentAccountViewModel
    {
        IParentAccountSelectorItemViewModel AccountViewModel { get; }
        string CopyTradingAccountText { get; }
        IMobileCommand ClickCommand { get; }
    }

    public interface ISelectInvestmentBrokerViewModel
    {
        string Title { get; }
        IReadOnlyList<ISelectInvestmentAccountViewModel> Accounts { get; }
    }

    public interface ISelectInvestmentDialogFragmentViewModel : IDialogViewModel
    {
        IReadOnlyList<ISelectInvestmentBrokerViewModel> Brokers { get; }
        IMobileCommand CancelCommand { get; }
    }

    /// <summary>
    /// When a strategy is copied from several accounts, asks which investment to open; the
    /// investments are grouped by the broker of their parent account.
    /// </summary>
    public sealed class SelectInvestmentDialogFragmentViewModel : NotifyPropertyChangedBase, ISelectInvestmentDialogFragmentViewModel
    {
        public SelectInvestmentDialogFragmentViewModel(IEnumerable<IFollower> followers, IEnumerable<ICIdTraderAccount> parentAccounts,
            IParentAccountCheckingService parentAccountCheckingService, INavigationService navigationService, Action<IFollower> selected)
        {
            // Materialised once because the inner search runs over the accounts again for every
            // follower.
            var accounts = parentAccounts.ToList();
            Brokers = followers
                .Select(f => (Follower: f, Parent: accounts.FirstOrDefault(a => parentAccountCheckingService.CheckIfAccountIsParentForFollower(a, f))))
                .Where(x => x.Parent != null)
                .GroupBy(x => x.Parent.BrokerTitle ?? x.Parent.BrokerName)
                .Select(g => (ISelectInvestmentBrokerViewModel)new BrokerViewModel(g.Key, g.Select(x =>
                    (ISelectInvestmentAccountViewModel)new InvestmentViewModel(x.Parent, x.Follower, () =>
                    {
                        // The dialog is closed before the callback runs, so whatever the callback
                        // opens is not dismissed along with it.
                        navigationService.GoBack();
                        selected(x.Follower);
                    })).ToList()))
                .ToList();
            CancelCommand = new MobileCommand(navigationService.GoBack);
        }

        public string AnalyticScreenId => "Copy.SelectInvestment";
        public IReadOnlyList<ISelectInvestmentBrokerViewModel> Brokers { get; }
        public IMobileCommand CancelCommand { get; }

        /// <summary>
        /// Nested private types keep these rows specific to this dialog, apart from the grouping
        /// tree's own BrokerViewModel.
        /// </summary>
        private sealed class BrokerViewModel : ISelectInvestmentBrokerViewModel
        {
            public BrokerViewModel(string title, IReadOnlyList<ISelectInvestmentAccountViewModel> accounts)
            {
                Title = title;
                Accounts = accounts;
            }

            public string Title { get; }
            public IReadOnlyList<ISelectInvestmentAccountViewModel> Accounts { get; }
        }

        private sealed class InvestmentViewModel : ISelectInvestmentAccountViewModel
        {
            public InvestmentViewModel(ICIdTraderAccount parent, IFollower follower, Action click)
            {
                AccountViewModel = new ParentAccountSelectorItemViewModel(parent);
                // The text is the localized label followed by a space and the follower's trader
                // login.
                CopyTradingAccountText = MobileStrings.CopyTradingAccount + " " + follower.TraderLogin;
                ClickCommand = new MobileCommand(click);
            }

            public IParentAccountSelectorItemViewModel AccountViewModel { get; }
            public string CopyTradingAccountText { get; }
            public IMobileCommand ClickCommand { get; }
        }
    }
}
