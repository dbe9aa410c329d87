/*
 * Drives the page that restarts a stopped investment from an account the user picks, with an
 * optional extra amount. The account selector is also handed to the restart validator as its
 * selected-account provider, so the rule errors and warnings always describe the selected account.
 * A change of account, a validator update or a new amount all run OnInputChanged. That method
 * checks the amount against the selected account's balance and currency and refreshes the restart
 * command. Sending restarts first and adds the amount only after the restart succeeds, then closes
 * the page.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.FundsManagement;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    public interface IRestartCopyingViewModel : INavigatableViewModel, IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        decimal Amount { get; set; }
        IValueViewModel<int> CurrencyDigitsViewModel { get; }
        IValueViewModel<string> FormattedEquityViewModel { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }
        string AvailableFundsString { get; }
        IStartCopyingFeesViewModel FeesViewModel { get; }
        IRestartCopyingWarningsViewModel WarningsViewModel { get; }
        IStartCopyingErrorsViewModel ErrorsViewModel { get; }
        bool IsInitialized { get; }
        IMobileCommand RestartCopyingCommand { get; }
        IMobileCommand OpenAmountTooltipCommand { get; }
    }

    /// <summary>
    /// Restarts a stopped investment from the selected account (the restart rules must pass),
    /// adding the entered amount, if any, once it runs again. Closes on success.
    /// </summary>
    public sealed class RestartCopyingViewModel : NotifyPropertyChangedBase, IRestartCopyingViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly IFollowerFundsManagementService _fundsManagementService;
        private readonly INavigationService _navigationService;
        private readonly FollowerValues _values;
        private readonly AccountSelectorViewModel _accountSelector;
        private readonly StartCopyingErrorsViewModel _errors;
        private readonly MobileCommand _restartCopyingCommand;
        private decimal _amount;
        private bool _isSending;

        public RestartCopyingViewModel(IFollower follower, ICopyingManagementService copyingManagementService, IFollowerFundsManagementService fundsManagementService,
            INavigationService navigationService, FollowerValues values, ICopyAccountSelectorItemsRepository accountSelectorItemsRepository,
            IParentAccountCheckingService parentAccountCheckingService, Func<ISelectedAccountProvider, ICanRestartCopyValidator> validatorFactory,
            IUIThreadDispatcher uiThread)
        {
            _follower = follower;
            _copyingManagementService = copyingManagementService;
            _fundsManagementService = fundsManagementService;
            _navigationService = navigationService;
            _values = values;
            // The filter passed in limits the selector to accounts that the checking service
            // accepts as the follower's parent.
            _accountSelector = new AccountSelectorViewModel(accountSelectorItemsRepository, uiThread, a => parentAccountCheckingService.CheckIfAccountIsParentForFollower(a, follower));
            // Passes the selector itself as the ISelectedAccountProvider, so the validator judges
            // whichever account is selected. The adapter lets the shared errors view model consume
            // restart rules.
            _errors = new StartCopyingErrorsViewModel(new RestartValidatorAdapter(validatorFactory(_accountSelector)));
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(follower.StrategyProvider);
            // Gets an empty min-investment value and a null currency, so the minimum shown falls
            // back to the strategy's own minimum and deposit currency whenever that value holds no
            // number.
            FeesViewModel = new StartCopyingFeesViewModel(follower.StrategyProvider.Details, new ValueViewModel<decimal?>(), () => null);
            _restartCopyingCommand = new MobileCommand(() => _ = RestartCopyingAsync(), CanRestart);
            OpenAmountTooltipCommand = new MobileCommand(() => { });
            // Switching accounts changes the balance and currency the amount is checked against,
            // so validation runs again.
            _accountSelector.SelectedAccountChanged += OnInputChanged;
            // Runs when the rule results change, so that CanStartCopy, which CanRestart reads, is
            // reflected in the command's enabled state.
            _errors.Updated += OnInputChanged;
        }

        public string AnalyticScreenId => "Copy.RestartCopying";
        public ValidationErrors Errors { get; } = new ValidationErrors();
        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        public decimal Amount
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
        /// With no account selected, both balance and currency are null and CopyFormat.Money
        /// receives nulls.
        /// </summary>
        public string AvailableFundsString => CopyFormat.Money(Account?.Balance, CurrencyDigitsViewModel.Value, Account?.DepositCurrency);
        public IStartCopyingFeesViewModel FeesViewModel { get; }
        public IRestartCopyingWarningsViewModel WarningsViewModel => _errors.Warnings;
        public IStartCopyingErrorsViewModel ErrorsViewModel => _errors;
        public bool IsInitialized => true;
        public IMobileCommand RestartCopyingCommand => _restartCopyingCommand;
        public IMobileCommand OpenAmountTooltipCommand { get; }

        private ICIdTraderAccount Account => _accountSelector.SelectedAccount?.Account;

        private void OnInputChanged()
        {
            // The limit is the selected account's balance in its deposit currency, not the
            // investment's equity.
            Errors[nameof(Amount)] = CopyAmountRules.Validate(_amount, null, Account?.Balance, CurrencyDigitsViewModel.Value, Account?.DepositCurrency);
            RaisePropertyChanged(nameof(AvailableFundsString));
            _restartCopyingCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Zero is allowed, unlike on the remove-funds page, because the extra amount is optional;
        /// a selected account and passing restart rules are both required.
        /// </summary>
        private bool CanRestart() => !_isSending && _amount >= 0 && Account != null && _errors.CanStartCopy && !Errors.HasErrors;

        public async Task RestartCopyingAsync()
        {
            if (!CanRestart())
                return;
            _isSending = true;
            _restartCopyingCommand.RaiseCanExecuteChanged();
            try
            {
                // Sends the follower's current equity stop-loss threshold, or 0m when it has none,
                // together with the selected account.
                var result = await _copyingManagementService.RestartCopyingAsync(_follower, Account, _follower.EquityStopLossThreshold ?? 0m, PublicCancellationToken.None);
                if (!result.Succeed)
                {
                    // A failed restart returns early, before any funds are added, and leaves the
                    // page open with the error on the amount field.
                    Errors[nameof(Amount)] = MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker;
                    return;
                }

                // With an amount of 0 the add-funds call is skipped, so the page closes after the
                // restart alone.
                if (_amount > 0)
                    await _fundsManagementService.AddFundsAsync(_follower, _amount, PublicCancellationToken.None);
                _navigationService.GoBack();
            }
            finally
            {
                // Runs on every path, including the early return after a failure, so the command
                // is released again.
                _isSending = false;
                _restartCopyingCommand.RaiseCanExecuteChanged();
            }
        }

        public void Dispose()
        {
            // Disposing _errors also disposes the restart validator, through the adapter.
            _errors.Dispose();
            _accountSelector.Dispose();
            _values.Dispose();
            (StrategyProviderTitleViewModel as IDisposable)?.Dispose();
        }
    }
}
