/*
 * Holds one chart period for binding; the constructor sets it silently, and later sets notify only
 * when the value differs.
 */
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart
{
    public sealed class ChartFramePeriodViewModel : NotifyPropertyChangedBase, IChartFramePeriodViewModel
    {
        private ChartFramePeriod _chartFramePeriod;

        public ChartFramePeriodViewModel(ChartFramePeriod chartFramePeriod)
        {
            _chartFramePeriod = chartFramePeriod;
        }

        public ChartFramePeriod ChartFramePeriod
        {
            get => _chartFramePeriod;
            set => SetProperty(ref _chartFramePeriod, value);
        }
    }
}
