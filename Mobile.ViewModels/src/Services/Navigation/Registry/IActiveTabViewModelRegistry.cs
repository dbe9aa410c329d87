using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
    /// <summary>
    /// Keys of the tab view models that are alive, so a recreated tab fragment finds its view model
    /// by the key kept in its arguments.
    /// </summary>
    public interface IActiveTabViewModelRegistry
    {
        bool TryGetKey(ITabViewModel viewModel, out string key);

        bool TryGetViewModel(string key, out ITabViewModel viewModel);
    }
}
