/*
 * Finds a view by id in the root view of the back stack's prospective top. It yields null when
 * that entry isn't a Fragment, has no view yet, or has no such id.
 */
using Android.Views;
using AndroidX.Fragment.App;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
	public static class FragmentManagerAdapterExtensions
	{
		public static T FindViewById<T>(this IBackStackViewsManagerAdapter fragmentManagerAdapter, int viewId) where T: View
		{
			var topView = (fragmentManagerAdapter.ProspectiveTop as Fragment)?.View;
			return topView?.FindViewById<T>(viewId);
		}
	}
}
