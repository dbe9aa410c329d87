using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>The page the user sees now (UI thread).</summary>
    public interface ITopViewModelService
    {
        /// <summary>The selected tab of the page on top of the back stack, when that page has tabs.</summary>
        ITabViewModel UIThreadCurrentTabViewModel { get; }
    }

    /// <summary>Reads the top page from the UI thread's back stack.</summary>
    [Export(typeof(ITopViewModelService))]
    public sealed class TopViewModelService : ITopViewModelService
    {
        private readonly IUIThreadBackStack _backStack;

        public TopViewModelService(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
        }

        public ITabViewModel UIThreadCurrentTabViewModel =>
            (_backStack.BackStack.LastOrDefault()?.ViewModel as ITabbedPageViewModel)?.SelectedTabViewModel;
    }
}
