/*
 * Drives the page that sets, changes or clears a follower's equity stop-loss level. The entry
 * starts at the follower's current threshold, so Apply stays disabled until the user changes it.
 * Editing the level, a change in the live min or max bound, or the service's readiness changing
 * all run Validate. Validate sets the range error and refreshes the command. The server's answer
 * either closes the page or puts a message on the level field.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
    public interface ISetEquityStopLossViewModel : INavigatableViewModel, IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        decimal? EquityLevel { get; set; }
        decimal? MinEquityStopLoss { get; }
        decimal? MaxEquityStopLoss { get; }
        IValueViewModel<int> CurrencyDigitsViewModel { get; }
        IValueViewModel<string> CurrencyNameViewModel { get; }
        IMobileCommand ApplyCommand { get; }
    }

    /// <summary>
    /// Sets the equity level at which copying stops: between the follower's min and max values; an
    /// empty level removes the stop loss. Closes when the server accepts it.
    /// </summary>
    public sealed class SetEquityStopLossViewModel : NotifyPropertyChangedBase, ISetEquityStopLossViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly ISetEquityStopLossService _service;
        private readonly INavigationService _navigationService;
        private readonly FollowerValues _values;
        private readonly ValueSourceViewModel<decimal?> _min;
        private readonly ValueSourceViewModel<decimal?> _max;
        private readonly MobileCommand _applyCommand;
        private decimal? _equityLevel;
        private bool _isSending;

        public SetEquityStopLossViewModel(IFollower follower, ISetEquityStopLossService service, INavigationService navigationService,
            FollowerValues values, IValueSource<decimal?> min, IValueSource<decimal?> max)
        {
            _follower = follower;
            _service = service;
            _navigationService = navigationService;
            _values = values;
            // Live bounds, watched so the range check follows them; each is disposed with the
            // page.
            _min = new ValueSourceViewModel<decimal?>(min, true);
            _max = new ValueSourceViewModel<decimal?>(max, true);
            // Starting from the current threshold lets CanApply compare against it: an untouched
            // field means there is nothing to send.
            _equityLevel = follower.EquityStopLossThreshold;
            _applyCommand = new MobileCommand(() => _ = ApplyAsync(), CanApply);
            _min.PropertyChanged += (s, e) => OnRangeChanged(nameof(MinEquityStopLoss));
            _max.PropertyChanged += (s, e) => OnRangeChanged(nameof(MaxEquityStopLoss));
            // Validate also refreshes the command, so a change in service readiness enables or
            // disables Apply.
            _service.IsReadyChanged += Validate;
        }

        public string AnalyticScreenId => "Copy.SetEquityStopLoss";
        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal? EquityLevel
        {
            get => _equityLevel;
            set
            {
                if (SetProperty(ref _equityLevel, value))
                    Validate();
            }
        }

        public decimal? MinEquityStopLoss => _min.Value;
        public decimal? MaxEquityStopLoss => _max.Value;
        public IValueViewModel<int> CurrencyDigitsViewModel => _values.CurrencyDigits;
        public IValueViewModel<string> CurrencyNameViewModel => _values.CurrencyName;
        public IMobileCommand ApplyCommand => _applyCommand;

        private void OnRangeChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
            Validate();
        }

        private void Validate()
        {
            string error = null;
            // An empty level is never out of range, so clearing the field passes validation and
            // Apply sends null.
            if (_equityLevel is decimal level)
            {
                // The minimum is checked first. With min 100, max 1000 and level 50 the error ends
                // in "≥ 100"; with level 1500 it ends in "≤ 1000". A missing bound is skipped.
                if (MinEquityStopLoss is decimal min && level < min)
                    error = MobileStrings.StopCopyingIfEquityDropsToColon + " ≥ " + CopyFormat.Money(min, CurrencyDigitsViewModel.Value, CurrencyNameViewModel.Value);
                else if (MaxEquityStopLoss is decimal max && level > max)
                    error = MobileStrings.StopCopyingIfEquityDropsToColon + " ≤ " + CopyFormat.Money(max, CurrencyDigitsViewModel.Value, CurrencyNameViewModel.Value);
            }

            // Setting null removes any earlier error, including one left by the server, whenever
            // validation runs again.
            Errors[nameof(EquityLevel)] = error;
            _applyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>Apply is offered when the level is valid and differs from the current one.</summary>
        private bool CanApply() => !_isSending && _service.IsReady && !Errors.HasErrors && _equityLevel != _follower.EquityStopLossThreshold;

        public async Task ApplyAsync()
        {
            // The check runs again because ApplyAsync is public and can be called without going
            // through the command.
            if (!CanApply())
                return;
            _isSending = true;
            _applyCommand.RaiseCanExecuteChanged();
            try
            {
                var result = await _service.SetAsync(_equityLevel, _follower, PublicCancellationToken.None);
                switch (result.Code)
                {
                    // Both setting and removing close the page, because the request sends either a
                    // value or null.
                    case SetEquityThresholdResultCode.SetSuccessfully:
                    case SetEquityThresholdResultCode.RemovedSuccessfully:
                        _navigationService.GoBack();
                        break;
                    case SetEquityThresholdResultCode.InvalidEquityThreshold:
                        // The server rejected the level, so the field shows the stop-loss
                        // description and the command stays blocked until Validate runs again.
                        Errors[nameof(EquityLevel)] = MobileStrings.EquityStopLossDescription;
                        break;
                    default:
                        Errors[nameof(EquityLevel)] = MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker;
                        break;
                }
            }
            finally
            {
                // Runs on every outcome, including exceptions, so Apply does not stay locked.
                _isSending = false;
                _applyCommand.RaiseCanExecuteChanged();
            }
        }

        public void Dispose()
        {
            _service.IsReadyChanged -= Validate;
            _min.Dispose();
            _max.Dispose();
            _values.Dispose();
        }
    }
}
