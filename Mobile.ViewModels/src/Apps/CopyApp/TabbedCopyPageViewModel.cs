using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>A copy page made of tabs (the copy app, a strategy's details, an investment's details); the first tab starts selected.</summary>
    public abstract class TabbedCopyPageViewModel : NotifyPropertyChangedBase, ITabbedPageViewModel
    {
        private readonly UIThreadCollection<ITabViewModel> _tabs = new UIThreadCollection<ITabViewModel>();
        private ITabViewModel _selectedTabViewModel;

        protected TabbedCopyPageViewModel(IEnumerable<ITabViewModel> tabs)
        {
            foreach (var tab in tabs)
                _tabs.Add(tab);
            _selectedTabViewModel = TabViewModelCollection.Count > 0 ? TabViewModelCollection[0] : null;
        }

        public abstract string AnalyticScreenId { get; }
        public IUIThreadCollection<ITabViewModel> TabViewModelCollection => _tabs;

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;
        public bool ShowTabBar => TabViewModelCollection.Count > 1;
        public bool IsInitialized => true;

        /// <summary>The copy pages show no onboarding ribbon.</summary>
        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; } = new NoRibbon();

        private sealed class NoRibbon : IFluidOnBoardingRibbonViewModel
        {
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public bool IsRibbonVisible => false;
        }
    }
}
