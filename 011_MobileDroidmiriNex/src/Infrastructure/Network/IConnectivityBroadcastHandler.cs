/*
 * Handles a connectivity broadcast delivered as an intent.
 */
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public interface IConnectivityBroadcastHandler
	{
		void Handle(Intent intent);
	}
}
