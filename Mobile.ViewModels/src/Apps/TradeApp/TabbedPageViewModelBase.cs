using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>A full-screen page of tabs (the trade app, a position's screen, the settings, the tools screens); the first tab starts selected.</summary>
    public abstract class TabbedPageViewModelBase : NotifyPropertyChangedBase, ITabbedPageViewModel
    {
        private readonly UIThreadCollection<ITabViewModel> _tabs = new UIThreadCollection<ITabViewModel>();
        private readonly string _analyticScreenId;
        private ITabViewModel _selectedTabViewModel;

        /// <summary>A page without the onboarding ribbon.</summary>
        protected TabbedPageViewModelBase(IEnumerable<ITabViewModel> tabs) : this(tabs, new NoRibbon())
        {
        }

        protected TabbedPageViewModelBase(IEnumerable<ITabViewModel> tabs, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            foreach (var tab in tabs.Where(t => t != null))
                _tabs.Add(tab);
            _selectedTabViewModel = _tabs.FirstOrDefault();
        }

        /// <summary>A page whose screen id is given (the test tools, the partner center, the invite app).</summary>
        protected TabbedPageViewModelBase(string analyticScreenId, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel, params ITabViewModel[] tabs)
            : this(tabs, fluidOnBoardingRibbonViewModel)
        {
            _analyticScreenId = analyticScreenId;
        }

        public virtual string AnalyticScreenId => _analyticScreenId;

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection => _tabs;

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set
            {
                if (value == null || _tabs.Contains(value))
                    SetProperty(ref _selectedTabViewModel, value);
            }
        }

        /// <summary>Selects the first tab of the given type, if the page has one.</summary>
        public void SelectTab<TTab>() where TTab : ITabViewModel
        {
            var tab = _tabs.OfType<TTab>().FirstOrDefault();
            if (tab != null)
                SelectedTabViewModel = tab;
        }

        public bool IsSwipeLocked => false;

        public bool ShowTabBar => _tabs.Count > 1;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        private sealed class NoRibbon : NotifyPropertyChangedBase, IFluidOnBoardingRibbonViewModel
        {
            public bool IsRibbonVisible => false;
            public FluidOnBoardingRibbon.Items.IFluidOnBoardingItemViewModel CurrentViewModel => null;
        }
    }
}
