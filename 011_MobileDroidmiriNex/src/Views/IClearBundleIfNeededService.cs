/*
 * Initializes asynchronously and clears a bundle if needed, returning a bool.
 */
using Android.OS;
using Common.Domain.Async;

namespace Mobile.Droid.miriNex.Views
{
	public interface IClearBundleIfNeededService : IAsyncInitializationObject
	{
		bool ClearIfNeeded(Bundle bundle);
	}
}
