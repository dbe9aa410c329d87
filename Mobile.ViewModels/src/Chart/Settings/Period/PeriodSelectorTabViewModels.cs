/*
 * Defines the five tabs of the period selector. Each tab hands the shared tab base a title and the
 * periods it offers. The standard and Heikin Ashi tabs offer one period per TimeFrame value, the
 * tick tab one per TickBarVolume value, and the Renko and range tabs one per entry of a single
 * pip-size array. Each period is cast to ChartFramePeriod so that every tab passes the base the
 * same element type. The chart, favorites and navigation services are passed through unchanged, so
 * every item in every tab shares them.
 */
using System;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public sealed class PeriodSelectorStandardTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorStandardTabViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
            : base("Standard", Enum.GetValues<TimeFrame>().Select(t => (ChartFramePeriod)new StandardTimeFramePeriod(t)), chart, favorites, navigationService)
        {
        }
    }

    public sealed class PeriodSelectorHeikinAshiTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorHeikinAshiTabViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
            : base("Heikin Ashi", Enum.GetValues<TimeFrame>().Select(t => (ChartFramePeriod)new HeikinAshiTimeFramePeriod(t)), chart, favorites, navigationService)
        {
        }
    }

    public sealed class PeriodSelectorTickTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorTickTabViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
            : base("Tick", Enum.GetValues<TickBarVolume>().Select(v => (ChartFramePeriod)new TickFramePeriod(v)), chart, favorites, navigationService)
        {
        }
    }

    public sealed class PeriodSelectorRenkoTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorRenkoTabViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
            : base("Renko", PipSizes.Select(p => (ChartFramePeriod)new RenkoFramePeriod(p)), chart, favorites, navigationService)
        {
        }

        /// <summary>Brick heights in pips offered for Renko and range bars.</summary>
        internal static readonly int[] PipSizes = { 1, 2, 3, 5, 10, 20, 50, 100, 200, 500 };
    }

    public sealed class PeriodSelectorRangeTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorRangeTabViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
            : base("Range", PeriodSelectorRenkoTabViewModel.PipSizes.Select(p => (ChartFramePeriod)new RangeFramePeriod(p)), chart, favorites, navigationService)
        {
        }
    }
}
