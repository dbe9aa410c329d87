using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>A copy page made of tabs (the copy app, a strategy's details, an investment's details); the first tab starts selected.</summary>
    public abstract class TabbedCopyPageViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private ITabViewModel _selectedTabViewModel;

        protected TabbedCopyPageViewModel(IEnumerable<ITabViewModel> tabs)
        {
            foreach (var tab in tabs)
                TabViewModelCollection.Add(tab);
            _selectedTabViewModel = TabViewModelCollection.Count > 0 ? TabViewModelCollection[0] : null;
        }

        public abstract string AnalyticScreenId { get; }
        public UIThreadCollection<ITabViewModel> TabViewModelCollection { get; } = new UIThreadCollection<ITabViewModel>();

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
