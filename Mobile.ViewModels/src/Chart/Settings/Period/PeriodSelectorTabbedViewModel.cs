/*
 * Builds the tabbed period selector page. It creates the five period tabs over the same chart,
 * favorites and navigation services, puts them in a UI-thread collection for the tab page and
 * picks the starting tab. The starting tab is the first one reporting HasSelectedItem, or else the
 * first tab, Standard. The other page settings are fixed: swiping is allowed, the tab bar is
 * shown, the page always counts as initialized, and the onboarding ribbon is never visible.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// The full-screen period selector: one tab per period kind, opened on the tab of the chart's current period.
    /// </summary>
    public sealed class PeriodSelectorTabbedViewModel : NotifyPropertyChangedBase, ITabbedPageViewModel
    {
        private ITabViewModel _selectedTabViewModel;

        public PeriodSelectorTabbedViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
        {
            // The order of this list is the order in which the tabs are shown. It is also the
            // order searched for the starting tab.
            var tabs = new List<PeriodSelectorTabViewModelBase>
            {
                new PeriodSelectorStandardTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorHeikinAshiTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorTickTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorRenkoTabViewModel(chart, favorites, navigationService),
                new PeriodSelectorRangeTabViewModel(chart, favorites, navigationService),
            };
            var collection = new UIThreadCollection<ITabViewModel>();
            tabs.ForEach(collection.Add);
            TabViewModelCollection = collection;
            // Assigned to the field because nothing can be listening during construction. tabs[0]
            // always exists because the list holds five tabs.
            _selectedTabViewModel = tabs.FirstOrDefault(t => t.HasSelectedItem) ?? tabs[0];
        }

        public string AnalyticScreenId => "PeriodSelector";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool ShowTabBar => true;

        /// <summary>
        /// The tabs are built in full by the constructor, so there is nothing left to load.
        /// </summary>
        public bool IsInitialized => true;

        /// <summary>The period selector shows no onboarding ribbon.</summary>
        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; } = new NoRibbon();

        /// <summary>
        /// A ribbon that does nothing. Its values never change, so its PropertyChanged accessors
        /// drop the handlers and nothing bound to it is kept.
        /// </summary>
        private sealed class NoRibbon : IFluidOnBoardingRibbonViewModel
        {
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public bool IsRibbonVisible => false;
            public FluidOnBoardingRibbon.Items.IFluidOnBoardingItemViewModel CurrentViewModel => null;
        }
    }
}
