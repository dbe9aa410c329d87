/*
 * Page logic for adding funds to an investment. The amount is validated against the selected
 * account's balance through CopyAmountRules and sent through IFollowerFundsManagementService.
 * Every input change goes through OnInputChanged: the amount, the selected account or the
 * service's readiness. OnInputChanged refreshes the amount error, the available-funds text and the
 * command's can-execute state. AddFundsAsync repeats the CanAddFunds check and holds _isSending
 * during the call, so the command stays disabled until a result arrives.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.FundsManagement;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    public interface IAddFundsViewModel : INavigatableViewModel, IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        decimal? Amount { get; set; }
        IValueViewModel<int> CurrencyDigitsViewModel { get; }
        IValueViewModel<string> FormattedEquityViewModel { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }
        string AvailableFundsString { get; }
        bool IsWarningMessageVisible { get; }
        bool IsInitialized { get; }
        IMobileCommand AddFundsCommand { get; }
        IMobileCommand OpenAmountTooltipCommand { get; }
    }

    /// <summary>
    /// Adds money to an investment from its parent account: the amount may not exceed the
    /// account's balance; on success the page closes.
    /// </summary>
    public sealed class AddFundsViewModel : NotifyPropertyChangedBase, IAddFundsViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly IFollowerFundsManagementService _fundsManagementService;
        private readonly INavigationService _navigationService;
        private readonly FollowerValues _values;
        private readonly AccountSelectorViewModel _accountSelector;
        private readonly MobileCommand _addFundsCommand;
        private decimal? _amount;
        /// <summary>
        /// True only while a request is in flight; it blocks a second send.
        /// </summary>
        private bool _isSending;
        private bool _isWarningMessageVisible;

        public AddFundsViewModel(IFollower follower, IFollowerFundsManagementService fundsManagementService, INavigationService navigationService,
            FollowerValues values, ICopyAccountSelectorItemsRepository accountSelectorItemsRepository, IParentAccountCheckingService parentAccountCheckingService,
            IUIThreadDispatcher uiThread)
        {
            _follower = follower;
            _fundsManagementService = fundsManagementService;
            _navigationService = navigationService;
            _values = values;
            // The selector prefers the account that is this follower's parent, so that account
            // starts selected when the repository lists it.
            _accountSelector = new AccountSelectorViewModel(accountSelectorItemsRepository, uiThread, a => parentAccountCheckingService.CheckIfAccountIsParentForFollower(a, follower));
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(follower.StrategyProvider);
            // The returned task is discarded; AddFundsAsync checks CanAddFunds itself.
            _addFundsCommand = new MobileCommand(() => _ = AddFundsAsync(), CanAddFunds);
            OpenAmountTooltipCommand = new MobileCommand(() => IsAmountTooltipShown = !IsAmountTooltipShown);
            // Switching account changes the balance limit, so validation must run again.
            _accountSelector.SelectedAccountChanged += OnInputChanged;
            _fundsManagementService.IsReadyChanged += OnInputChanged;
        }

        public string AnalyticScreenId => "Copy.AddFunds";
        public ValidationErrors Errors { get; } = new ValidationErrors();
        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        public decimal? Amount
        {
            get => _amount;
            set
            {
                if (SetProperty(ref _amount, value))
                    OnInputChanged();
            }
        }

        public IValueViewModel<int> CurrencyDigitsViewModel => _values.CurrencyDigits;
        public IValueViewModel<string> FormattedEquityViewModel => _values.FormattedEquity;
        public IAccountSelectorViewModel AccountSelectorViewModel => _accountSelector;
        /// <summary>
        /// Combines the account's balance and currency with the investment's currency digits. With
        /// no account selected, nulls are passed.
        /// </summary>
        public string AvailableFundsString => CopyFormat.Money(Account?.Balance, CurrencyDigitsViewModel.Value, Account?.DepositCurrency);

        public bool IsWarningMessageVisible
        {
            get => _isWarningMessageVisible;
            private set => SetProperty(ref _isWarningMessageVisible, value);
        }

        /// <summary>
        /// This page has nothing to load, so it always reports true.
        /// </summary>
        public bool IsInitialized => true;
        public bool IsAmountTooltipShown { get; private set; }
        public IMobileCommand AddFundsCommand => _addFundsCommand;
        public IMobileCommand OpenAmountTooltipCommand { get; }

        private ICIdTraderAccount Account => _accountSelector.SelectedAccount?.Account;

        private void OnInputChanged()
        {
            // Validation runs on every input change. For example, an amount of 500 that passed for
            // one account is checked again against a balance of 300 after switching accounts.
            Errors[nameof(Amount)] = CopyAmountRules.Validate(_amount, null, Account?.Balance, CurrencyDigitsViewModel.Value, Account?.DepositCurrency);
            RaisePropertyChanged(nameof(AvailableFundsString));
            _addFundsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A null amount fails the lifted &gt; 0 comparison, so both an empty amount and 0 disable
        /// the command.
        /// </summary>
        private bool CanAddFunds() => !_isSending && _amount > 0 && _fundsManagementService.IsReady && !Errors.HasErrors;

        public async Task AddFundsAsync()
        {
            // Checked again because the method is public and can run while a previous request is
            // still in flight.
            if (!CanAddFunds())
                return;
            _isSending = true;
            // The button is disabled before the await, so a second tap cannot start another
            // request.
            _addFundsCommand.RaiseCanExecuteChanged();
            try
            {
                // _amount.Value cannot throw here, because CanAddFunds needed _amount > 0, which
                // is false for null.
                var result = await _fundsManagementService.AddFundsAsync(_follower, _amount.Value, PublicCancellationToken.None);
                // Any result other than NotEnoughMoney hides the warning again.
                IsWarningMessageVisible = result == DepositInvestmentResult.NotEnoughMoney;
                // Only Success leaves the page. Results other than the three handled here change
                // nothing but the warning.
                if (result == DepositInvestmentResult.Success)
                    _navigationService.GoBack();
                else if (result == DepositInvestmentResult.UnspecifiedError)
                    Errors[nameof(Amount)] = MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker;
            }
            finally
            {
                // Cleared in finally, so the command is enabled again even when the call throws.
                _isSending = false;
                _addFundsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Unsubscribing first keeps events from reaching a disposed selector or values object.
        /// </summary>
        public void Dispose()
        {
            _accountSelector.SelectedAccountChanged -= OnInputChanged;
            _fundsManagementService.IsReadyChanged -= OnInputChanged;
            _accountSelector.Dispose();
            _values.Dispose();
            (StrategyProviderTitleViewModel as IDisposable)?.Dispose();
        }
    }
}
