/*
 * Builds the strategy ROI and equity card from two data sources. It creates a ROI chart, an equity
 * chart, one period button per StrategyRoiPeriod value and two commands that set the mode.
 * Choosing a period goes through SelectPeriod, which sets both charts and then tells every button
 * to re-read its selection. The ROI chart's period is the one read back as the selection. The card
 * owns both charts and disposes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.Equity;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>A period button above the ROI chart.</summary>
    public interface IRoiPeriodViewModel
    {
        string Title { get; }
        bool IsSelected { get; }
        IMobileCommand SelectCommand { get; }
    }

    public interface IStrategyProviderRoiCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<IRoiPeriodViewModel> StatisticPeriodsList { get; }
        IRoiChartWithAxesViewModel RoiChartViewModel { get; }
        IEquityChartWithAxesViewModel EquityChartWithAxesViewModel { get; }
        RoiCardMode Mode { get; }
        IMobileCommand SelectRoiCommand { get; }
        IMobileCommand SelectEquityCommand { get; }
    }

    /// <summary>
    /// The ROI / equity card: one period is selected at a time and both charts show it; the tab
    /// titles switch between the two charts.
    /// </summary>
    public sealed class RoiCardViewModel : NotifyPropertyChangedBase, IStrategyProviderRoiCardViewModel,
        Copying.Details.Tabs.Performance.RoiChartCard.IFollowerRoiCardViewModel, IDisposable
    {
        private readonly RoiChartWithAxesViewModel _roiChart;
        private readonly EquityChartWithAxesViewModel _equityChart;
        private RoiCardMode _mode;

        public RoiCardViewModel(IRoiDataSource roiDataSource, IEquityDataSource equityDataSource, bool isLive)
        {
            // Both charts start on All, which matches the initial selection read back from the ROI
            // chart.
            _roiChart = new RoiChartWithAxesViewModel(roiDataSource, isLive, StrategyRoiPeriod.All);
            _equityChart = new EquityChartWithAxesViewModel(equityDataSource) { Period = StrategyRoiPeriod.All };
            // Each button holds a reference back to this card, so it can read the selection and
            // call SelectPeriod.
            StatisticPeriodsList = Enum.GetValues<StrategyRoiPeriod>().Select(p => (IRoiPeriodViewModel)new RoiPeriodViewModel(p, this)).ToList();
            // Mode keeps the enum's default value until one of these commands runs.
            SelectRoiCommand = new MobileCommand(() => Mode = RoiCardMode.Roi);
            SelectEquityCommand = new MobileCommand(() => Mode = RoiCardMode.Equity);
        }

        public IReadOnlyList<IRoiPeriodViewModel> StatisticPeriodsList { get; }
        public IRoiChartWithAxesViewModel RoiChartViewModel => _roiChart;
        public IEquityChartWithAxesViewModel EquityChartWithAxesViewModel => _equityChart;
        public IMobileCommand SelectRoiCommand { get; }
        public IMobileCommand SelectEquityCommand { get; }

        public RoiCardMode Mode
        {
            get => _mode;
            private set => SetProperty(ref _mode, value);
        }

        /// <summary>
        /// Read from the ROI chart only; the equity chart's period is write-only and is kept equal
        /// by SelectPeriod.
        /// </summary>
        public StrategyRoiPeriod SelectedPeriod => _roiChart.Period;

        public void SelectPeriod(StrategyRoiPeriod period)
        {
            // Both charts are set before the buttons refresh, because IsSelected reads the period
            // back from the ROI chart.
            _roiChart.Period = period;
            _equityChart.Period = period;
            // Every button is refreshed, so the previous choice clears and the new one shows as
            // selected; all items are RoiPeriodViewModel, so OfType skips none.
            foreach (var item in StatisticPeriodsList.OfType<RoiPeriodViewModel>())
                item.Refresh();
        }

        public void Dispose()
        {
            // Each chart detaches its handler and disposes its own data source.
            _roiChart.Dispose();
            _equityChart.Dispose();
        }

        /// <summary>
        /// A period button; it stores no selection state of its own and asks the owner on each
        /// read.
        /// </summary>
        private sealed class RoiPeriodViewModel : NotifyPropertyChangedBase, IRoiPeriodViewModel
        {
            private readonly StrategyRoiPeriod _period;
            private readonly RoiCardViewModel _owner;

            public RoiPeriodViewModel(StrategyRoiPeriod period, RoiCardViewModel owner)
            {
                _period = period;
                _owner = owner;
                SelectCommand = new MobileCommand(() => owner.SelectPeriod(period));
            }

            public string Title => _period.ToString();
            public bool IsSelected => _owner.SelectedPeriod == _period;
            public IMobileCommand SelectCommand { get; }

            /// <summary>
            /// Called by the owner after every period change so that IsSelected bindings re-read.
            /// </summary>
            public void Refresh() => RaisePropertyChanged(nameof(IsSelected));
        }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard
{
    /// <summary>
    /// RoiCardViewModel implements this with the same members, so the same card can be bound
    /// wherever a follower ROI card is expected.
    /// </summary>
    public interface IFollowerRoiCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<IRoiPeriodViewModel> StatisticPeriodsList { get; }
        IRoiChartWithAxesViewModel RoiChartViewModel { get; }
        IEquityChartWithAxesViewModel EquityChartWithAxesViewModel { get; }
        RoiCardMode Mode { get; }
        IMobileCommand SelectRoiCommand { get; }
        IMobileCommand SelectEquityCommand { get; }
    }
}
