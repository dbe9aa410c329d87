/*
 * Wraps an equity data source for a chart with axes. The period is written through to the source,
 * and every read property is computed from the source's current equities on each get. When the
 * source raises Updated, one notification with an empty name tells bindings to re-read everything,
 * which also rebuilds both axis models. The view model owns the source, so Dispose detaches the
 * handler and then disposes it.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Equity;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
    /// <summary>The equity and balance lines over the selected period.</summary>
    public interface IEquityChartWithAxesViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<Common.Domain.Copy.Equity.Equity> Equities { get; }
        bool IsLive { get; }
        bool IsChartVisible { get; }
        bool IsDataAvailable { get; }
        RoiChartWithAxes.AxisXViewModel AxisXViewModel { get; }
        RoiChartWithAxes.AxisYViewModel AxisYViewModel { get; }
    }

    public sealed class EquityChartWithAxesViewModel : NotifyPropertyChangedBase, IEquityChartWithAxesViewModel, IDisposable
    {
        private readonly IEquityDataSource _dataSource;

        public EquityChartWithAxesViewModel(IEquityDataSource dataSource)
        {
            _dataSource = dataSource;
            _dataSource.Updated += OnUpdated;
        }

        public StrategyRoiPeriod Period
        {
            set => _dataSource.StrategyRoiPeriod = value;
        }

        /// <summary>
        /// A null list from the source reads as empty, so the count checks and axis builders below
        /// never see null.
        /// </summary>
        public IReadOnlyList<Common.Domain.Copy.Equity.Equity> Equities => _dataSource.Equities ?? Array.Empty<Common.Domain.Copy.Equity.Equity>();
        public bool IsLive => _dataSource.IsLive == true;
        public bool IsChartVisible => _dataSource.IsReady && IsDataAvailable;
        public bool IsDataAvailable => Equities.Count > 0;

        public RoiChartWithAxes.AxisXViewModel AxisXViewModel => new RoiChartWithAxes.AxisXViewModel(System.Linq.Enumerable.Select(Equities, e => e.DateTime));

        /// <summary>
        /// The range is computed only when there is at least one point; with none, the axis gets
        /// the default range.
        /// </summary>
        public RoiChartWithAxes.AxisYViewModel AxisYViewModel =>
            new RoiChartWithAxes.AxisYViewModel(IsDataAvailable ? Equities.GetMinMaxByAllValues().GetRoundedEquityMinMax() : default, "{0}");

        private void OnUpdated() => RaisePropertyChanged(string.Empty);

        public void Dispose()
        {
            _dataSource.Updated -= OnUpdated;
            _dataSource.Dispose();
        }
    }
}
