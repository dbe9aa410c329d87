/*
 * Opens Android shared preferences by name and creation mode, with the same parameters as
 * Context.GetSharedPreferences.
 */
using Android.Content;
using Android.Runtime;

namespace Mobile.Droid.miriNex.Infrastructure.Persistence
{
	public interface IDroidSharedPreferencesProvider
	{
		ISharedPreferences GetSharedPreferences(string name, [GeneratedEnum] FileCreationMode mode);
	}
}
