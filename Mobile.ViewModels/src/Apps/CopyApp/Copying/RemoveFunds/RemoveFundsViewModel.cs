/*
 * Drives the page that withdraws an amount from a follower's investment. Three sources feed one
 * check, OnInputChanged: the typed amount, the live available-to-remove value and the funds
 * service becoming ready or not. That check refreshes the amount error, the available text and
 * whether the remove command can run. Each new amount also starts an asynchronous stop-loss check,
 * and a late answer is applied only if the amount is still the same. The send path blocks a second
 * submit while one is running. It closes the page on success and otherwise puts the server's
 * reason on the amount field.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.ValueSources;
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

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public interface IRemoveFundsViewModel : INavigatableViewModel, IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        decimal? Amount { get; set; }
        IValueViewModel<int> CurrencyDigitsViewModel { get; }
        IValueViewModel<string> CurrencyNameViewModel { get; }
        IValueViewModel<string> FormattedEquityViewModel { get; }
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }
        string PerformanceFeeString { get; }
        string ManagementFeeString { get; }
        string AvailableToRemoveString { get; }
        bool IsWarningMessageVisible { get; }
        IValueViewModel<bool?> IsWarningMessageAboutDeactivatedOfStopLossVisible { get; }
        bool IsInitialized { get; }
        IMobileCommand RemoveFundsCommand { get; }
        IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
        IMobileCommand OpenManagementFeeTooltipCommand { get; }
        IMobileCommand RemoveFundsInfoTooltipCommand { get; }
        IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
    }

    /// <summary>
    /// Takes money out of an investment: at most what is available to remove; the page warns when
    /// the amount would remove the equity stop loss, and closes on success.
    /// </summary>
    public sealed class RemoveFundsViewModel : NotifyPropertyChangedBase, IRemoveFundsViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly IFollowerFundsManagementService _fundsManagementService;
        private readonly INavigationService _navigationService;
        private readonly FollowerValues _values;
        /// <summary>
        /// Wraps the live available-to-remove source so this page can watch it for changes; it is
        /// disposed with the page.
        /// </summary>
        private readonly ValueSourceViewModel<decimal?> _availableToRemove;
        private readonly AccountSelectorViewModel _accountSelector;
        private readonly MobileCommand _removeFundsCommand;
        /// <summary>
        /// Backs the stop-loss warning; UpdateStopLossWarningAsync sets it and the view reads it
        /// through IsWarningMessageAboutDeactivatedOfStopLossVisible.
        /// </summary>
        private readonly ValueViewModel<bool?> _stopLossDeactivated = new ValueViewModel<bool?>();
        private decimal? _amount;
        /// <summary>
        /// True while a remove request is in flight; CanRemoveFunds reads it to stop a second tap
        /// from sending a second withdrawal.
        /// </summary>
        private bool _isSending;

        public RemoveFundsViewModel(IFollower follower, IFollowerFundsManagementService fundsManagementService, INavigationService navigationService,
            FollowerValues values, IValueSource<decimal?> availableToRemove, ICopyAccountSelectorItemsRepository accountSelectorItemsRepository,
            IParentAccountCheckingService parentAccountCheckingService, IUIThreadDispatcher uiThread)
        {
            _follower = follower;
            _fundsManagementService = fundsManagementService;
            _navigationService = navigationService;
            _values = values;
            _availableToRemove = new ValueSourceViewModel<decimal?>(availableToRemove, true);
            _accountSelector = new AccountSelectorViewModel(accountSelectorItemsRepository, uiThread, a => parentAccountCheckingService.CheckIfAccountIsParentForFollower(a, follower));
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(follower.StrategyProvider);
            // The command starts the task and drops it, so the command returns at once and
            // RemoveFundsAsync handles its own state through _isSending.
            _removeFundsCommand = new MobileCommand(() => _ = RemoveFundsAsync(), CanRemoveFunds);
            OpenPerformanceFeeTooltipCommand = new MobileCommand(() => { });
            OpenManagementFeeTooltipCommand = new MobileCommand(() => { });
            RemoveFundsInfoTooltipCommand = new MobileCommand(() => { });
            OpenWarningAboutDeactivateEquityStopLossTooltipCommand = new MobileCommand(() => { });
            // Both subscriptions rerun validation: one when the available amount changes, the
            // other when the service's readiness changes, so the command's enabled state follows
            // them.
            _availableToRemove.PropertyChanged += (s, e) => OnInputChanged();
            _fundsManagementService.IsReadyChanged += OnInputChanged;
        }

        public string AnalyticScreenId => "Copy.RemoveFunds";
        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal? Amount
        {
            get => _amount;
            set
            {
                // An unchanged amount skips validation and the stop-loss lookup, which avoids a
                // needless service call.
                if (!SetProperty(ref _amount, value))
                    return;
                OnInputChanged();
                RaisePropertyChanged(nameof(IsWarningMessageVisible));
                // The check starts without being awaited; its guard on _amount throws away answers
                // for amounts the user has already replaced.
                _ = UpdateStopLossWarningAsync(value);
            }
        }

        public IValueViewModel<int> CurrencyDigitsViewModel => _values.CurrencyDigits;
        public IValueViewModel<string> CurrencyNameViewModel => _values.CurrencyName;
        public IValueViewModel<string> FormattedEquityViewModel => _values.FormattedEquity;
        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        public IAccountSelectorViewModel AccountSelectorViewModel => _accountSelector;
        public string PerformanceFeeString => CopyFormat.Percent(_follower.StrategyProvider.Details.PerformanceFeePercent);
        public string ManagementFeeString => CopyFormat.Percent(_follower.StrategyProvider.Details.ManagementFeePercent);
        public string AvailableToRemoveString => CopyFormat.Money(_availableToRemove.Value, CurrencyDigitsViewModel.Value, CurrencyNameViewModel.Value);

        /// <summary>The margin warning shows once an amount is entered.</summary>
        public bool IsWarningMessageVisible => _amount > 0;

        public IValueViewModel<bool?> IsWarningMessageAboutDeactivatedOfStopLossVisible => _stopLossDeactivated;
        public bool IsInitialized => true;
        public IMobileCommand RemoveFundsCommand => _removeFundsCommand;
        public IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
        public IMobileCommand OpenManagementFeeTooltipCommand { get; }
        public IMobileCommand RemoveFundsInfoTooltipCommand { get; }
        public IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }

        private void OnInputChanged()
        {
            // Validates against the current available amount. The error is stored under Amount, so
            // it both shows on that field and makes Errors.HasErrors block the command.
            Errors[nameof(Amount)] = CopyAmountRules.Validate(_amount, null, _availableToRemove.Value, CurrencyDigitsViewModel.Value, CurrencyNameViewModel.Value);
            RaisePropertyChanged(nameof(AvailableToRemoveString));
            _removeFundsCommand.RaiseCanExecuteChanged();
        }

        private async Task UpdateStopLossWarningAsync(decimal? amount)
        {
            // No amount, zero, a negative amount or a follower with no equity stop loss always
            // hides the warning without asking the service.
            if (amount is not decimal value || value <= 0 || _follower.EquityStopLossThreshold == null)
            {
                _stopLossDeactivated.Value = false;
                return;
            }

            var required = await _fundsManagementService.CalculateEquityStopLossDeactivationRequiredAsync(_follower, value, PublicCancellationToken.None);
            // Only the answer for the amount still entered is kept. If 50 is typed, then 500, and
            // the reply for 50 comes back last, it is ignored.
            if (_amount == amount)
                _stopLossDeactivated.Value = required;
        }

        /// <summary>
        /// A null amount fails the lifted comparison "_amount &gt; 0", so an empty field keeps the
        /// command disabled.
        /// </summary>
        private bool CanRemoveFunds() => !_isSending && _amount > 0 && _fundsManagementService.IsReady && !Errors.HasErrors;

        public async Task RemoveFundsAsync()
        {
            // The check runs again here because RemoveFundsAsync is public and can be called
            // without going through the command.
            if (!CanRemoveFunds())
                return;
            _isSending = true;
            _removeFundsCommand.RaiseCanExecuteChanged();
            try
            {
                // _amount.Value cannot throw here, because CanRemoveFunds has just required
                // _amount > 0, which is false for null.
                var result = await _fundsManagementService.RemoveFundsAsync(_follower, _amount.Value, PublicCancellationToken.None);
                if (result == WithdrawInvestmentResult.Success)
                    _navigationService.GoBack();
                else
                    Errors[nameof(Amount)] = result == WithdrawInvestmentResult.InsufficientFunds
                        ? string.Format(MobileStrings.Copy_RemoveFunds_AvailableToRemove__0, AvailableToRemoveString)
                        : MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker;
            }
            finally
            {
                // Runs on success, failure and exception alike, so the command is never left
                // locked after a request.
                _isSending = false;
                _removeFundsCommand.RaiseCanExecuteChanged();
            }
        }

        public void Dispose()
        {
            // Detaches from the funds service first so it no longer calls OnInputChanged on this
            // view model, then disposes the wrappers this page owns.
            _fundsManagementService.IsReadyChanged -= OnInputChanged;
            _availableToRemove.Dispose();
            _accountSelector.Dispose();
            _values.Dispose();
            (StrategyProviderTitleViewModel as IDisposable)?.Dispose();
        }
    }
}
