/*
 * Builds Android bundles that carry one string key for navigation. For a tab view model the key is
 * the one the active tab registry holds for it. For a back stack item the key is the item's Id. A
 * fragment created with the bundle can then find its data context again.
 */
using Android.OS;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.Droid.miriNex.Navigation
{
    public class DataContextBundleService : IDataContextBundleService
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public DataContextBundleService(IActiveTabViewModelRegistry activeTabViewModelRegistry)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
        }

        public Bundle PrepareBundle(ITabViewModel viewModel)
        {
            var result = new Bundle();
            // If the registry has no key for this view model, an empty bundle is returned instead
            // of failing, so the fragment receives no tab key.
            if (_activeTabViewModelRegistry.TryGetKey(viewModel, out string serialized))
            {
                result.PutString("TabDataContextKey", serialized);
            }

            return result;
        }

        public Bundle PrepareBundle(IBackStackItem backStackItem)
        {
            var result = new Bundle();
            result.PutString("BackStackItemKey", backStackItem.Id);
            return result;
        }
    }
}
