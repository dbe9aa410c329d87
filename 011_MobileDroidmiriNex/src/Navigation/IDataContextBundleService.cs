/*
 * Builds an Android Bundle either for a tab view model or for a back-stack item.
 */
using Android.OS;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Navigation
{
	public interface IDataContextBundleService
	{
		Bundle PrepareBundle(ITabViewModel viewModel);

		Bundle PrepareBundle(IBackStackItem backStackItem);
	}
}
