using System.ComponentModel;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// A full-screen page of tabs: the tabs, the selected one (the pager and the tab strip set it
    /// too), whether swiping between tabs is locked, whether the tab strip shows, whether the page
    /// is ready (a progress shows until it is) and the on-boarding ribbon above the tabs.
    /// </summary>
    public interface ITabbedPageViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        ITabViewModel SelectedTabViewModel { get; set; }

        bool IsSwipeLocked { get; }

        bool ShowTabBar { get; }

        bool IsInitialized { get; }

        IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }
    }
}
