using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// One tab of the period selector: the periods of one kind, scrolled to the chart's current period.
    /// </summary>
    public abstract class PeriodSelectorTabViewModelBase : NotifyPropertyChangedBase, ITabViewModel
    {
        protected PeriodSelectorTabViewModelBase(string title, IEnumerable<ChartFramePeriod> periods, IChartFramePeriodViewModel chart,
            IFavoriteChartFramePeriodPersistenceService favorites, INavigationService navigationService)
        {
            Title = title;
            Items = periods.Select(p => (IPeriodSelectorItemViewModel)new PeriodSelectorItemViewModel(p, chart, favorites, navigationService)).ToList();
        }

        public string Title { get; }

        public IReadOnlyList<IPeriodSelectorItemViewModel> Items { get; }

        /// <summary>The row of the chart's current period, or null when it is not on this tab.</summary>
        public int? IndexToScroll
        {
            get
            {
                for (var i = 0; i < Items.Count; i++)
                    if (Items[i].IsSelected)
                        return i;
                return null;
            }
        }

        public bool HasSelectedItem => IndexToScroll != null;
    }
}
