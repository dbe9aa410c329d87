using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// The full-screen period selector: one tab per period kind, opened on the tab of the chart's current period.
    /// </summary>
    public sealed class PeriodSelectorTabbedViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private ITabViewModel _selectedTabViewModel;

        public PeriodSelectorTabbedViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
        {
            var tabs = new List<PeriodSelectorTabViewModelBase>
            {
                new PeriodSelectorStandardTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorHeikinAshiTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorTickTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorRenkoTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorRangeTabViewModel(chart, favorites, navigationService),
            };
            TabViewModelCollection = tabs;
            _selectedTabViewModel = tabs.FirstOrDefault(t => t.HasSelectedItem) ?? tabs[0];
        }

        public string AnalyticScreenId => "PeriodSelector";

        public IReadOnlyList<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool ShowTabBar => true;

        public bool IsInitialized => true;
    }
}
