/*
 * Loads ROI points for one period through a caller-supplied async function and exposes them
 * together with the last point's value. Loading starts in the constructor and again whenever the
 * period changes, without awaiting, so Rois stays empty until a load completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>The return-on-investment line of a strategy or an investment, over one period.</summary>
    public interface IRoiChartViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<Common.Domain.Copy.Roi.Roi> Rois { get; }
        bool IsLive { get; }
        StrategyRoiPeriod StrategyRoiPeriod { get; }
        IRoiExtremumViewModel ExtremumViewModel { get; }
    }

    /// <summary>The ROI reached at the end of the chart's period.</summary>
    public interface IRoiExtremumViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string FormattedPeriod { get; }
        decimal? Value { get; }
    }

    public sealed class RoiChartViewModel : NotifyPropertyChangedBase, IRoiChartViewModel, IRoiExtremumViewModel
    {
        private readonly Func<StrategyRoiPeriod, Task<IReadOnlyList<Common.Domain.Copy.Roi.Roi>>> _load;
        private IReadOnlyList<Common.Domain.Copy.Roi.Roi> _rois = Array.Empty<Common.Domain.Copy.Roi.Roi>();
        private StrategyRoiPeriod _period;

        public RoiChartViewModel(bool isLive, Func<StrategyRoiPeriod, Task<IReadOnlyList<Common.Domain.Copy.Roi.Roi>>> load, StrategyRoiPeriod period = StrategyRoiPeriod.All)
        {
            IsLive = isLive;
            _load = load;
            _period = period;
            _ = ReloadAsync();
        }

        public IReadOnlyList<Common.Domain.Copy.Roi.Roi> Rois
        {
            get => _rois;
            private set
            {
                // Value is derived from the list, so it is announced whenever the list changes.
                if (SetProperty(ref _rois, value))
                    RaisePropertyChanged(nameof(Value));
            }
        }

        public bool IsLive { get; }
        public IRoiExtremumViewModel ExtremumViewModel => this;

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get => _period;
            set
            {
                // Setting the same period again does nothing, so no reload starts.
                if (!SetProperty(ref _period, value))
                    return;
                RaisePropertyChanged(nameof(FormattedPeriod));
                _ = ReloadAsync();
            }
        }

        public string FormattedPeriod => _period.ToString();
        /// <summary>
        /// Taken from the last point; null while the list is empty.
        /// </summary>
        public decimal? Value => _rois.Count == 0 ? (decimal?)null : (decimal)_rois.Last().RoiValueInPercent;

        public async Task ReloadAsync()
        {
            // Reads the period at call time; a null result from the loader becomes an empty list.
            var rois = await _load(_period);
            Rois = rois ?? Array.Empty<Common.Domain.Copy.Roi.Roi>();
        }
    }
}
