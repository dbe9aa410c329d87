/*
 * Returns the current DroidConnectivityInfo.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public interface IDroidConnectivityInfoProvider
	{
		DroidConnectivityInfo TryGetConnectivityInfo();
	}
}
