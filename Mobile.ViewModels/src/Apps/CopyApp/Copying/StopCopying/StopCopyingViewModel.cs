/*
 * Shows one running investment before it is stopped and sends the stop request. The chart, equity
 * text and warning flag are read live from the follower and its values. The follower's Updated
 * event and the equity's PropertyChanged are passed on as view notifications. Stopping is allowed
 * only while the follower is Started and no request is in flight. On a true answer the page
 * navigates back; otherwise it stays open.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.Roi;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying
{
    public interface IStopCopyingViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IRoiChartViewModel ChartViewModel { get; }
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        string EquityString { get; }
        string PerformanceFeeString { get; }
        string ManagementFeeString { get; }
        bool IsWarningMessageDeactivateStopLossVisible { get; }
        bool IsInitialized { get; }
        IMobileCommand StopCopyingCommand { get; }
        IMobileCommand OpenEquityTooltipCommand { get; }
        IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
        IMobileCommand OpenManagementFeeTooltipCommand { get; }
        IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
    }

    /// <summary>
    /// Confirms stopping an investment: shows its ROI, equity and the strategy's fees, warns that an
    /// equity stop loss goes away, sends the stop request and closes on success.
    /// </summary>
    public sealed class StopCopyingViewModel : NotifyPropertyChangedBase, IStopCopyingViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Taken over from the caller: the equity text is read from it, and it is disposed with
        /// this page.
        /// </summary>
        private readonly FollowerValues _values;
        private readonly MobileCommand _stopCopyingCommand;
        private bool _isSending;

        public StopCopyingViewModel(IFollower follower, ICopyingManagementService copyingManagementService, INavigationService navigationService,
            FollowerValues values, IFollowerRoiService roiService)
        {
            _follower = follower;
            _copyingManagementService = copyingManagementService;
            _navigationService = navigationService;
            _values = values;
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(follower.StrategyProvider);
            // The live flag is false when Details is null. The loader asks for the ROI of the
            // chosen period up to the current UTC time, read at each request rather than when the
            // page opens.
            ChartViewModel = new RoiChartViewModel(follower.StrategyProvider.Details?.IsLive == true,
                async period => await roiService.GetRoiAsync(follower, period, DateTime.UtcNow, PublicCancellationToken.None));
            // The command starts the send and drops the task; StopCopyingAsync manages its own
            // sending state.
            _stopCopyingCommand = new MobileCommand(() => _ = StopCopyingAsync(), () => !_isSending && _follower.FollowerStatus == FollowerStatus.Started);
            OpenEquityTooltipCommand = new MobileCommand(() => { });
            OpenPerformanceFeeTooltipCommand = new MobileCommand(() => { });
            OpenManagementFeeTooltipCommand = new MobileCommand(() => { });
            OpenWarningAboutDeactivateEquityStopLossTooltipCommand = new MobileCommand(() => { });
            _values.FormattedEquity.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(EquityString));
            // A follower update can change both the stop-loss warning and whether stopping is
            // allowed.
            _follower.Updated += OnFollowerUpdated;
        }

        public string AnalyticScreenId => "Copy.StopCopying";
        public IRoiChartViewModel ChartViewModel { get; }
        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        public string EquityString => _values.FormattedEquity.Value;
        public string PerformanceFeeString => CopyFormat.Percent(_follower.StrategyProvider.Details.PerformanceFeePercent);
        public string ManagementFeeString => CopyFormat.Percent(_follower.StrategyProvider.Details.ManagementFeePercent);
        public bool IsWarningMessageDeactivateStopLossVisible => _follower.EquityStopLossThreshold != null;
        public bool IsInitialized => true;
        public IMobileCommand StopCopyingCommand => _stopCopyingCommand;
        public IMobileCommand OpenEquityTooltipCommand { get; }
        public IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
        public IMobileCommand OpenManagementFeeTooltipCommand { get; }
        public IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }

        private void OnFollowerUpdated()
        {
            RaisePropertyChanged(nameof(IsWarningMessageDeactivateStopLossVisible));
            _stopCopyingCommand.RaiseCanExecuteChanged();
        }

        public async Task StopCopyingAsync()
        {
            // Uses the command's own CanExecute, so direct callers meet the same rule as the
            // button.
            if (!_stopCopyingCommand.CanExecute())
                return;
            _isSending = true;
            _stopCopyingCommand.RaiseCanExecuteChanged();
            try
            {
                // A false answer leaves the page open with the button enabled again; no message is
                // shown.
                if (await _copyingManagementService.StopCopyingAsync(_follower, PublicCancellationToken.None))
                    _navigationService.GoBack();
            }
            finally
            {
                // Reset even when the request throws, so the button does not stay disabled.
                _isSending = false;
                _stopCopyingCommand.RaiseCanExecuteChanged();
            }
        }

        public void Dispose()
        {
            // Detaches from the follower so it no longer holds this page; the values object is
            // disposed as this page's own.
            _follower.Updated -= OnFollowerUpdated;
            _values.Dispose();
            (StrategyProviderTitleViewModel as IDisposable)?.Dispose();
        }
    }
}
