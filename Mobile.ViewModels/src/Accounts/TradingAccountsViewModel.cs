/*
 * Lists the hub user's trading accounts from all linked brokers and runs the hub requests that
 * change one of them. TradingAccountsViewModel rebuilds the list from the repository whenever
 * accounts are added, removed or cleared. It wraps each non-deleted account in a
 * TradingAccountViewModel and passes the result through Group, which puts own accounts before
 * those shared with the user. Each account view model listens to its own account's Updated event,
 * sends renaming, hiding, sharing, revoking and declining through
 * ITradingAccountsManagementService, and writes any failure into its validation errors.
 */
using System;
using Core.Container.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Repositories.Account;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// The hub's requests about one trading account (rename, hide, share and its revocation); each
    /// answers with the hub's result.
    /// </summary>
    public interface ITradingAccountsManagementService
    {
        Task<CIdAuthenticationResult> Rename(ICIdTraderAccount account, string name);
        Task<CIdAuthenticationResult> SetHidden(ICIdTraderAccount account, bool isHidden);
        Task<CIdAuthenticationResult> Share(ICIdTraderAccount account, string emailOrId);
        Task<CIdAuthenticationResult> RevokeAccess(ICIdTraderAccount account);
        Task<CIdAuthenticationResult> DeclineAccess(ICIdTraderAccount account);
    }

    /// <summary>
    /// Marks a header row; the account list mixes these headers with account rows.
    /// </summary>
    public interface IAccountSharingStatusGroupViewModel
    {
        string Title { get; }
    }

    public interface ITradingAccountViewModel : IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        string Title { get; }
        string Subtitle { get; }
        string AccountName { get; set; }
        bool IsAccountNameCanBeChanged { get; }
        bool IsHidden { get; }
        bool IsSwapFree { get; }
        bool IsUnshared { get; }
        bool IsShareAccountButtonVisible { get; }
        bool IsRevokeAccessButtonVisible { get; }
        bool IsDeclineAccessButtonVisible { get; }
        bool IsConfirmationRequired { get; }
        string SharingPartnerNicknameOrEmail { get; }
        string SharingPartnerNicknameOrEmailDescription { get; }
        IBrokerLogoViewModel BrokerLogoViewModel { get; }
        IMobileCommand UpdateAccountNameCommand { get; }
        IMobileCommand ToggleIsHiddenCommand { get; }
        IMobileCommand ShareAccountCommand { get; }
        IMobileCommand RevokeAccountCommand { get; }
        IMobileCommand DeclineAccountCommand { get; }
        IMobileCommand ConfirmationRequiredCommand { get; }
    }

    public sealed class AccountSharingStatusGroupViewModel : IAccountSharingStatusGroupViewModel
    {
        public AccountSharingStatusGroupViewModel(string title) => Title = title;
        public string Title { get; }

        /// <summary>Own accounts under their header, then those shared with the user under theirs; a group with no account has no header.</summary>
        public static IReadOnlyList<object> Group<T>(IEnumerable<T> accounts, Func<T, bool> isSharedWithMe)
        {
            // Materialising once means both Where filters below see the same items; with a lazy
            // Select as the source, each pass would otherwise build new view models.
            var list = accounts.ToList();
            var items = new List<object>();
            void AddGroup(string title, IEnumerable<T> group)
            {
                var members = group.ToList();
                // Example: own accounts A and C and shared account B give [Account header, A, C,
                // shared header, B]; with no shared account, the list ends after C.
                if (members.Count == 0)
                    return;
                items.Add(new AccountSharingStatusGroupViewModel(title));
                items.AddRange(members.Cast<object>());
            }

            AddGroup(MobileStrings.Account, list.Where(a => !isSharedWithMe(a)));
            AddGroup(MobileStrings.SharedAccess_ShareAccess, list.Where(isSharedWithMe));
            return items;
        }

        /// <summary>An account that another user shares with me names me as its partner.</summary>
        public static bool IsSharedWithMe(ICIdTraderAccount account, string userNickname) =>
            !string.IsNullOrEmpty(account.SharedWith) && account.SharedWith == userNickname;
    }

    /// <summary>
    /// One trading account of the hub user: its name (editable for own accounts), hidden state and
    /// sharing. Own accounts can be renamed, hidden and shared; shared ones show the partner and
    /// can be revoked (by the owner) or declined (by the partner).
    /// </summary>
    public sealed class TradingAccountViewModel : NotifyPropertyChangedBase, ITradingAccountViewModel
    {
        private readonly ICIdTraderAccount _account;
        private readonly ITradingAccountsManagementService _managementService;
        private string _accountName;
        private bool _isHidden;

        public TradingAccountViewModel(ICIdTraderAccount account, bool isSharedWithMe, ITradingAccountsManagementService managementService,
            INavigationService navigationService)
        {
            _account = account;
            _managementService = managementService;
            // The name and hidden state are copied into fields, so edits and toggles can differ
            // from the account until OnAccountUpdated copies the account's values back.
            _accountName = account.AccountName;
            _isHidden = account.IsHidden;
            IsSharedWithMe = isSharedWithMe;
            BrokerLogoViewModel = new BrokerLogoViewModel(account.BrokerTitle);
            UpdateAccountNameCommand = new MobileCommand(UpdateAccountName, () => IsAccountNameCanBeChanged);
            ToggleIsHiddenCommand = new MobileCommand(ToggleIsHidden, () => IsUnshared);
            // The share command only opens the dialog. The dialog calls back with the entered
            // email or id, which is then sent to the hub, and any failure is shown.
            ShareAccountCommand = new MobileCommand(() => navigationService.Navigate(new ShareAccountDialogViewModel(Title,
                async emailOrId => Show(await _managementService.Share(_account, emailOrId)), navigationService)), () => IsShareAccountButtonVisible);
            RevokeAccountCommand = new MobileCommand(async () => Show(await _managementService.RevokeAccess(_account)), () => IsRevokeAccessButtonVisible);
            DeclineAccountCommand = new MobileCommand(async () => Show(await _managementService.DeclineAccess(_account)), () => IsDeclineAccessButtonVisible);
            // Both properties hold the same command instance, so confirming a temporarily
            // unavailable account runs DeclineAccess.
            ConfirmationRequiredCommand = DeclineAccountCommand;
            _account.Updated += OnAccountUpdated;
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsSharedWithMe { get; }

        /// <summary>
        /// Example: broker title Broker, a live account and login 12345 give "Broker Live 12345".
        /// </summary>
        public string Title => $"{_account.BrokerTitle} {(_account.IsLive ? "Live" : "Demo")} {_account.TraderLogin}";

        public string Subtitle => _account.DepositCurrency;

        public string AccountName
        {
            get => _accountName;
            set
            {
                // The error is cleared only when the text really changes, so assigning the same
                // name again keeps a shown error.
                if (SetProperty(ref _accountName, value))
                    Errors[nameof(AccountName)] = null;
            }
        }

        public bool IsAccountNameCanBeChanged => !IsSharedWithMe;
        public bool IsHidden
        {
            get => _isHidden;
            private set => SetProperty(ref _isHidden, value);
        }

        public bool IsSwapFree => _account.IsSwapFree;
        /// <summary>
        /// The flags split accounts three ways. An own, unshared account shows Share and allows
        /// hiding; an own account with a partner shows Revoke; an account shared with me shows
        /// Decline and locks the name.
        /// </summary>
        public bool IsUnshared => string.IsNullOrEmpty(_account.SharedWith) && !IsSharedWithMe;
        public bool IsShareAccountButtonVisible => IsUnshared;
        public bool IsRevokeAccessButtonVisible => !IsSharedWithMe && !IsUnshared;
        public bool IsDeclineAccessButtonVisible => IsSharedWithMe;
        /// <summary>
        /// Read from the account on each access; bindings learn of a change only through
        /// OnAccountUpdated's all-property notification.
        /// </summary>
        public bool IsConfirmationRequired => _account.TemporaryUnavailable;
        public string SharingPartnerNicknameOrEmail => _account.SharedWith;
        public string SharingPartnerNicknameOrEmailDescription => MobileStrings.SharedAccess_ShareAccess;
        public IBrokerLogoViewModel BrokerLogoViewModel { get; }
        public IMobileCommand UpdateAccountNameCommand { get; }
        public IMobileCommand ToggleIsHiddenCommand { get; }
        public IMobileCommand ShareAccountCommand { get; }
        public IMobileCommand RevokeAccountCommand { get; }
        public IMobileCommand DeclineAccountCommand { get; }
        public IMobileCommand ConfirmationRequiredCommand { get; }

        private async void UpdateAccountName()
        {
            // Trimming means " Main " for an account named "Main" sends nothing. A null or blank
            // field takes the empty-name branch, unless the account's own name is also null.
            var name = AccountName?.Trim();
            if (name == _account.AccountName)
                return;
            if (string.IsNullOrEmpty(name))
            {
                // An empty name is not sent: the account keeps its name.
                AccountName = _account.AccountName;
                return;
            }

            // On success the field is not changed here; the shown name follows the hub only when
            // the account raises Updated.
            var result = await _managementService.Rename(_account, name);
            if (!result.Succeed)
                Errors[nameof(AccountName)] = result.Error?.Description ?? string.Empty;
        }

        private async void ToggleIsHidden()
        {
            // The target state is fixed before the await, and IsHidden changes only after the hub
            // accepts it, so a failure leaves the switch as it was.
            var hide = !IsHidden;
            var result = await _managementService.SetHidden(_account, hide);
            if (result.Succeed)
                IsHidden = hide;
            else
                Show(result);
        }

        /// <summary>The hub's change of the account (its name, hidden or shared) shows at once.</summary>
        private void OnAccountUpdated()
        {
            // The fields are written directly and one empty-name notification follows, instead of
            // a PropertyChanged for each property through the setters.
            _accountName = _account.AccountName;
            _isHidden = _account.IsHidden;
            RaisePropertyChanged(string.Empty);
            // The CanExecute of these commands depends on SharedWith, which the update may have
            // changed.
            foreach (var command in new[] { ShareAccountCommand, RevokeAccountCommand, DeclineAccountCommand, ToggleIsHiddenCommand })
                ((MobileCommand)command).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// All request failures go under the AccountName key, the only error slot this view model
        /// uses.
        /// </summary>
        private void Show(CIdAuthenticationResult result)
        {
            if (!result.Succeed)
                Errors[nameof(AccountName)] = result.Error?.Description ?? string.Empty;
        }
    }

    /// <summary>
    /// The hub user's trading accounts from all brokers: own accounts first, then those shared by
    /// others, each group under its header. The list is rebuilt when the repository changes.
    /// </summary>
    [Export(typeof(TradingAccountsViewModel), InstanceKind.PerDependency)]
    public sealed class TradingAccountsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private readonly IAccountsFromAllBrokersRepository _repository;
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly ITradingAccountsManagementService _managementService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Starts empty, so bindings never read null before the first Rebuild.
        /// </summary>
        private IReadOnlyList<object> _accounts = Array.Empty<object>();

        public TradingAccountsViewModel(IAccountsFromAllBrokersRepository repository, ICIdLoggedInUserService loggedInUserService,
            ITradingAccountsManagementService managementService, INavigationService navigationService)
        {
            _repository = repository;
            _loggedInUserService = loggedInUserService;
            _managementService = managementService;
            _navigationService = navigationService;
            // Only additions, removals and clearing rebuild the list; changes inside an account
            // reach its row through that account's Updated event.
            _repository.AllLinkedAccounts.ItemsAdded += _ => Rebuild();
            _repository.AllLinkedAccounts.ItemsRemoved += _ => Rebuild();
            _repository.AllLinkedAccounts.Cleared += Rebuild;
            Rebuild();
        }

        public string AnalyticScreenId => "TradingAccounts";

        /// <summary>Group headers (IAccountSharingStatusGroupViewModel) and accounts (ITradingAccountViewModel).</summary>
        public IReadOnlyList<object> Accounts
        {
            get => _accounts;
            private set => SetProperty(ref _accounts, value);
        }

        private void Rebuild()
        {
            // With no user or no nickname, no account counts as shared with me.
            var userNickname = _loggedInUserService.LoggedInUser?.Nickname;
            // Deleted accounts are left out. Every rebuild creates new row view models, and each
            // of them subscribes to its account.
            var accounts = _repository.AllLinkedAccounts.Where(a => a.AccountStatus != Common.Domain.Account.AccountStatus.Deleted)
                .Select(a => new TradingAccountViewModel(a, AccountSharingStatusGroupViewModel.IsSharedWithMe(a, userNickname), _managementService, _navigationService));
            Accounts = AccountSharingStatusGroupViewModel.Group(accounts, a => a.IsSharedWithMe);
        }
    }
}
