/*
 * Holds the request, the service contract and the view models for opening a trading account. The
 * form base takes its currencies from the service once, at construction, and its leverage,
 * swap-free and arrangement choices from the advanced settings view model. Any change in the
 * advanced settings refreshes the summary. Create builds a request from the current state, sends
 * it to the service, shows the hub's error or goes back on success, and disables itself while the
 * call runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.User;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>What a new trading account is opened with.</summary>
    public sealed class AccountCreationRequest
    {
        public bool IsLive { get; set; }
        public string BrokerName { get; set; }
        public string Currency { get; set; }
        public int Leverage { get; set; }
        public bool IsSwapFree { get; set; }
        public AccountArrangementType AccountArrangementType { get; set; }
        /// <summary>
        /// Null unless a derived form overrides Deposit.
        /// </summary>
        public decimal? Deposit { get; set; }
    }

    /// <summary>Opens a trading account at the broker through the hub; answers with the hub's result.</summary>
    public interface IAccountCreationService
    {
        /// <summary>
        /// The form base treats a null result as an empty currency list.
        /// </summary>
        IReadOnlyList<string> GetCurrencies(string brokerName, bool isLive);
        Task<CIdAuthenticationResult> CreateAccount(AccountCreationRequest request);
    }

    public interface IAdvancedAccountSettingsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        bool IsExpanded { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
        IReadOnlyList<LeverageViewModel> Leverages { get; }
        LeverageViewModel Leverage { get; set; }
        bool IsSwapFree { get; set; }
        bool IsSwapFreeEnabled { get; }
        IReadOnlyList<IListOptionViewModelWithValue<AccountArrangementType>> AccountArrangements { get; }
        IListOptionViewModelWithValue<AccountArrangementType> SelectedAccountArrangementType { get; set; }
        bool IsAccountArrangementTypeVisible { get; }
    }

    /// <summary>The folded part of the account form: leverage, swap-free and hedged/netted.</summary>
    public sealed class AdvancedAccountSettingsViewModel : NotifyPropertyChangedBase, IAdvancedAccountSettingsViewModel
    {
        private bool _isExpanded;
        private LeverageViewModel _leverage;
        private bool _isSwapFree;
        private IListOptionViewModelWithValue<AccountArrangementType> _selectedAccountArrangementType;

        /// <summary>
        /// Leverage defaults to the value 100 when the domain list has it, otherwise to the first
        /// entry; an empty list would make Leverages[0] throw. The arrangement defaults to Hedged,
        /// the first option.
        /// </summary>
        public AdvancedAccountSettingsViewModel(bool isSwapFreeEnabled, bool isAccountArrangementTypeVisible)
        {
            IsSwapFreeEnabled = isSwapFreeEnabled;
            IsAccountArrangementTypeVisible = isAccountArrangementTypeVisible;
            Leverages = Common.Domain.User.Leverages.Values.Select(v => new LeverageViewModel(v)).ToList();
            _leverage = Leverages.FirstOrDefault(l => l.Value == 100) ?? Leverages[0];
            AccountArrangements = new[]
            {
                (IListOptionViewModelWithValue<AccountArrangementType>)new ListOptionViewModelWithValue<AccountArrangementType>(AccountArrangementType.Hedged, nameof(AccountArrangementType.Hedged)),
                new ListOptionViewModelWithValue<AccountArrangementType>(AccountArrangementType.Netted, nameof(AccountArrangementType.Netted))
            };
            _selectedAccountArrangementType = AccountArrangements[0];
            // The command only flips the flag; IsExpanded has no public setter.
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            private set => SetProperty(ref _isExpanded, value);
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }
        public IReadOnlyList<LeverageViewModel> Leverages { get; }

        public LeverageViewModel Leverage
        {
            get => _leverage;
            // Null is replaced by the current value, so a leverage is always selected.
            set => SetProperty(ref _leverage, value ?? _leverage);
        }

        public bool IsSwapFree
        {
            get => _isSwapFree;
            // The stored value is forced to false when swap-free is not enabled: setting true with
            // IsSwapFreeEnabled false stores false.
            set => SetProperty(ref _isSwapFree, value && IsSwapFreeEnabled);
        }

        public bool IsSwapFreeEnabled { get; }
        public IReadOnlyList<IListOptionViewModelWithValue<AccountArrangementType>> AccountArrangements { get; }

        public IListOptionViewModelWithValue<AccountArrangementType> SelectedAccountArrangementType
        {
            get => _selectedAccountArrangementType;
            // Null keeps the current arrangement, so the request always has an arrangement to
            // read.
            set => SetProperty(ref _selectedAccountArrangementType, value ?? _selectedAccountArrangementType);
        }

        public bool IsAccountArrangementTypeVisible { get; }
    }

    /// <summary>
    /// The account form shared by demo and live: currency, advanced settings, a summary line, and
    /// Create (disabled while a request runs). On success the screen closes.
    /// </summary>
    public abstract class CreateAccountFormViewModelBase : NotifyPropertyChangedBase
    {
        private readonly IAccountCreationService _accountCreationService;
        private readonly INavigationService _navigationService;
        private readonly MobileCommand _createAccountCommand;
        private string _currency;
        private bool _isCreating;
        private string _error;

        protected CreateAccountFormViewModelBase(bool isLive, string brokerName, IAccountCreationService accountCreationService,
            INavigationService navigationService, IAdvancedAccountSettingsViewModel advancedAccountSettingsViewModel)
        {
            IsLive = isLive;
            BrokerName = brokerName;
            _accountCreationService = accountCreationService;
            _navigationService = navigationService;
            AdvancedAccountSettingsViewModel = advancedAccountSettingsViewModel;
            // GetCurrencies is called once here; the list does not follow later changes.
            Currencies = accountCreationService.GetCurrencies(brokerName, isLive) ?? Array.Empty<string>();
            _currency = Currencies.FirstOrDefault();
            // Without a currency (the user has no account at the broker yet) the hub opens the account in its default one.
            _createAccountCommand = new MobileCommand(CreateAccount, () => !_isCreating && CanCreate());
            // Any property change in the advanced settings, whatever its name, raises a change for
            // Summary.
            advancedAccountSettingsViewModel.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(Summary));
        }

        public bool IsLive { get; }
        public string BrokerName { get; }
        public IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }
        public IReadOnlyList<string> Currencies { get; }

        public string Currency
        {
            get => _currency;
            set
            {
                // When the value is unchanged, neither the summary nor the command's state is
                // refreshed.
                if (!SetProperty(ref _currency, value))
                    return;
                RaisePropertyChanged(nameof(Summary));
                _createAccountCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>The hub's message for a refused account, or null.</summary>
        public string Error
        {
            get => _error;
            private set => SetProperty(ref _error, value);
        }

        /// <summary>One line with what will be opened, e.g. "Live USD 1:100 Hedged".</summary>
        public string Summary =>
            $"{(IsLive ? MobileStrings.Live : MobileStrings.Demo)} {Currency} {AdvancedAccountSettingsViewModel.Leverage} {AdvancedAccountSettingsViewModel.SelectedAccountArrangementType?.Title}";

        public IMobileCommand CreateAccountCommand => _createAccountCommand;

        /// <summary>
        /// Derived forms add their own conditions here and call RaiseCanCreateChanged whenever
        /// those inputs change.
        /// </summary>
        protected virtual bool CanCreate() => true;

        protected virtual decimal? Deposit => null;

        protected void RaiseCanCreateChanged() => _createAccountCommand.RaiseCanExecuteChanged();

        /// <summary>
        /// The flag is set and announced before the await, so the button is disabled while the
        /// request runs. The finally block re-enables it even when the call throws.
        /// </summary>
        private async void CreateAccount()
        {
            _isCreating = true;
            _createAccountCommand.RaiseCanExecuteChanged();
            try
            {
                var result = await _accountCreationService.CreateAccount(new AccountCreationRequest
                {
                    IsLive = IsLive,
                    BrokerName = BrokerName,
                    Currency = Currency,
                    Leverage = AdvancedAccountSettingsViewModel.Leverage.Value,
                    IsSwapFree = AdvancedAccountSettingsViewModel.IsSwapFree,
                    AccountArrangementType = AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value,
                    Deposit = Deposit
                });
                // A success clears any earlier error; a failure shows the hub's description, or
                // null when the result has none.
                Error = result.Succeed ? null : result.Error?.Description;
                // The form closes only on success, so a refused request leaves the user on the
                // form with the error.
                if (result.Succeed)
                    _navigationService.GoBack();
            }
            finally
            {
                _isCreating = false;
                _createAccountCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
