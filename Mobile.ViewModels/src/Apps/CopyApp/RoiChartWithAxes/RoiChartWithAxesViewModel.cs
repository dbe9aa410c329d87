/*
 * Presents an ROI data source as a chart with axes. The selected period is pushed to the source,
 * and the line, its lowest and highest points, the period's ROI and both axes are all computed
 * from the source's current points on each get. One empty-named notification on Updated refreshes
 * every binding. The view model owns the source and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>An extremum of the ROI line: the point and its value in percent.</summary>
    public interface IRoiExtremumPointViewModel
    {
        decimal? Value { get; }
        Common.Domain.Copy.Roi.Roi? Roi { get; }
    }

    /// <summary>The ROI line over the selected period, with its lowest and highest points.</summary>
    public interface IRoiChartWithAxesViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<Common.Domain.Copy.Roi.Roi> Rois { get; }
        bool IsLive { get; }
        IRoiExtremumViewModel ExtremumViewModel { get; }
        IRoiExtremumPointViewModel MinimumExtremumViewModel { get; }
        IRoiExtremumPointViewModel MaximumExtremumViewModel { get; }
        AxisXViewModel AxisXViewModel { get; }
        AxisYViewModel AxisYViewModel { get; }
    }

    public sealed class RoiExtremumPointViewModel : IRoiExtremumPointViewModel
    {
        public RoiExtremumPointViewModel(Common.Domain.Copy.Roi.Roi? roi)
        {
            Roi = roi;
        }

        /// <summary>
        /// Null when there is no point.
        /// </summary>
        public decimal? Value => (decimal?)Roi?.RoiValueInPercent;
        public Common.Domain.Copy.Roi.Roi? Roi { get; }
    }

    public sealed class RoiChartWithAxesViewModel : NotifyPropertyChangedBase, IRoiChartWithAxesViewModel, IRoiExtremumViewModel, IDisposable
    {
        private readonly IRoiDataSource _dataSource;
        private StrategyRoiPeriod _period;

        public RoiChartWithAxesViewModel(IRoiDataSource dataSource, bool isLive, StrategyRoiPeriod period)
        {
            _dataSource = dataSource;
            IsLive = isLive;
            // Set through the property so that the source gets the starting period before the
            // Updated handler is attached.
            Period = period;
            _dataSource.Updated += OnUpdated;
        }

        public StrategyRoiPeriod Period
        {
            get => _period;
            set
            {
                // There is no equality check: every set pushes the period to the source and raises
                // FormattedPeriod, even for the same value.
                _period = value;
                _dataSource.StrategyRoiPeriod = value;
                RaisePropertyChanged(nameof(FormattedPeriod));
            }
        }

        public IReadOnlyList<Common.Domain.Copy.Roi.Roi> Rois => _dataSource.Rois ?? Array.Empty<Common.Domain.Copy.Roi.Roi>();
        public bool IsLive { get; }
        public IRoiExtremumViewModel ExtremumViewModel => this;
        public string FormattedPeriod => _period.ToString();
        /// <summary>
        /// The period's ROI comes from the source's PeriodRoi, not from the last point; a default
        /// value means none and shows as null.
        /// </summary>
        public decimal? Value => _dataSource.PeriodRoi.IsDefault() ? (decimal?)null : (decimal)_dataSource.PeriodRoi.RoiValueInPercent;

        public IRoiExtremumPointViewModel MinimumExtremumViewModel =>
            new RoiExtremumPointViewModel(Rois.Count == 0 ? null : Rois.OrderBy(r => r.RoiValueInPercent).First());

        public IRoiExtremumPointViewModel MaximumExtremumViewModel =>
            new RoiExtremumPointViewModel(Rois.Count == 0 ? null : Rois.OrderByDescending(r => r.RoiValueInPercent).First());

        public AxisXViewModel AxisXViewModel => new AxisXViewModel(Rois.Select(r => r.DateTime));

        /// <summary>The values in percent, zero always in sight.</summary>
        public AxisYViewModel AxisYViewModel => new AxisYViewModel(new Chart.MinMax(Math.Min(0, Rois.Select(r => r.RoiValueInPercent).DefaultIfEmpty().Min()),
            Math.Max(0, Rois.Select(r => r.RoiValueInPercent).DefaultIfEmpty().Max())), "{0:0.##}%");

        private void OnUpdated() => RaisePropertyChanged(string.Empty);

        public void Dispose()
        {
            _dataSource.Updated -= OnUpdated;
            _dataSource.Dispose();
        }
    }
}
