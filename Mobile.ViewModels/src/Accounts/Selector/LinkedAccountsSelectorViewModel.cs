using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// The hub user's visible trading accounts, own ones then those shared with the user (each group
    /// under its header), and the one the trading connection is signed in to. Picking another account
    /// signs in to it; one shared with the user that awaits confirmation opens the trading accounts.
    /// </summary>
    [Export(typeof(ILinkedAccountsSelectorViewModel), InstanceKind.PerDependency)]
    public sealed class LinkedAccountsSelectorViewModel : NotifyPropertyChangedBase, ILinkedAccountsSelectorViewModel
    {
        private readonly IVisibleLinkedAccountRepository _repository;
        private readonly IConnectionManager _connectionManager;
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly INavigationService _navigationService;
        private readonly Func<TradingAccountsViewModel> _tradingAccounts;
        private readonly IMainThreadDispatcher _mainThread;
        private IReadOnlyList<object> _accounts = Array.Empty<object>();

        public LinkedAccountsSelectorViewModel(IVisibleLinkedAccountRepository repository, IConnectionManager connectionManager,
            ICIdLoggedInUserService loggedInUserService, INavigationService navigationService, Func<TradingAccountsViewModel> tradingAccounts,
            IMainThreadDispatcher mainThread)
        {
            _mainThread = mainThread;
            _repository = repository;
            _connectionManager = connectionManager;
            _loggedInUserService = loggedInUserService;
            _navigationService = navigationService;
            _tradingAccounts = tradingAccounts;
            _repository.Accounts.Changed += Rebuild;
            _connectionManager.Server.CurrentTraderAccountChanged += () => RaisePropertyChanged(nameof(CurrentAccount));
            Rebuild();
        }

        /// <summary>Group headers (IAccountSharingStatusGroupViewModel) and accounts (ILinkedAccountViewModel).</summary>
        public IEnumerable Accounts => _accounts;

        public object CurrentAccount
        {
            get => Find(_connectionManager.Server.CurrentTraderAccount);
            set
            {
                // The view sets it on the UI thread; the sign-in (and its promise) belongs to the main thread.
                if (value is ILinkedAccountViewModel { IsUnavailable: false } item && item.Account != _connectionManager.Server.CurrentTraderAccount)
                    _mainThread.ExecuteAsync(() => _connectionManager.LoginToServer(item.Account));
            }
        }

        private ILinkedAccountViewModel Find(ICIdTraderAccount account) =>
            account == null ? null : _accounts.OfType<ILinkedAccountViewModel>().FirstOrDefault(a => a.Account.CtidTraderAccountId == account.CtidTraderAccountId);

        private void Rebuild()
        {
            var nickname = _loggedInUserService.LoggedInUser?.Nickname;
            bool SharedWithMe(ICIdTraderAccount account) => AccountSharingStatusGroupViewModel.IsSharedWithMe(account, nickname);
            var accounts = _repository.Accounts.Select(a => new LinkedAccountViewModel(a, SharedWithMe(a) && a.TemporaryUnavailable,
                _ => _navigationService.Navigate(_tradingAccounts())));
            _accounts = AccountSharingStatusGroupViewModel.Group(accounts, vm => SharedWithMe(vm.Account));
            RaisePropertyChanged(nameof(Accounts));
            RaisePropertyChanged(nameof(CurrentAccount));
        }
    }
}
