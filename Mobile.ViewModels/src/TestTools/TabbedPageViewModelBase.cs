using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.TestTools
{
    /// <summary>
    /// A full-screen page of tabs (the test tools, the partner center, the invite app): the tabs in
    /// order and the selected one, the first at the start.
    /// </summary>
    public abstract class TabbedPageViewModelBase : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private ITabViewModel _selectedTabViewModel;

        protected TabbedPageViewModelBase(string analyticScreenId, params ITabViewModel[] tabs)
        {
            AnalyticScreenId = analyticScreenId;
            var collection = new UIThreadCollection<ITabViewModel>();
            foreach (var tab in tabs)
                collection.Add(tab);
            TabViewModelCollection = collection;
            _selectedTabViewModel = tabs.Length > 0 ? tabs[0] : null;
        }

        public string AnalyticScreenId { get; }

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool ShowTabBar => TabViewModelCollection.Count > 1;

        public bool IsInitialized => true;
    }
}
