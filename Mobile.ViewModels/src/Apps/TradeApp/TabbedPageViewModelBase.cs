using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>A full-screen page of tabs (the trade app, a position's screen); the first tab starts selected.</summary>
    public abstract class TabbedPageViewModelBase : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private readonly UIThreadCollection<ITabViewModel> _tabs = new UIThreadCollection<ITabViewModel>();
        private ITabViewModel _selectedTabViewModel;

        protected TabbedPageViewModelBase(IEnumerable<ITabViewModel> tabs)
        {
            foreach (var tab in tabs.Where(t => t != null))
                _tabs.Add(tab);
            _selectedTabViewModel = _tabs.FirstOrDefault();
        }

        public abstract string AnalyticScreenId { get; }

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
    }
}
