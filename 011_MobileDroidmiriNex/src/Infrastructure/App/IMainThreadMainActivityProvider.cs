/*
 * Read-only access to the app's MainActivity instance.
 */
namespace Mobile.Droid.miriNex.Infrastructure.App
{
	public interface IMainThreadMainActivityProvider
	{
		global::Mobile.Droid.miriNex.Views.Main.MainActivity MainActivity { get; }
	}
}
