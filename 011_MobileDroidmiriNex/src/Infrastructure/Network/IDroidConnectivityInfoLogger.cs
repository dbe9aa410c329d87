/*
 * Logs Android network callbacks keyed by network handle. Reset receives the full current network
 * list, and the other methods mirror the platform NetworkCallback events. OnLosing carries the
 * maximum milliseconds the network is expected to live, and OnUnavailable has no network.
 */
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public interface IDroidConnectivityInfoLogger
	{
		void Reset(IReadOnlyCollection<DroidNetworkInfo> allNetworks);

		void OnAvailable(long networkHandle);

		void OnLosing(long networkHandle, int maxMsToLive);

		void OnLost(long networkHandle);

		void OnUnavailable();

		void OnLinkPropertiesChanged(long networkHandle, DroidNetworkLinkInfo linkInfo);

		void OnCapabilitiesChanged(long networkHandle, DroidNetworkCapabilitiesInfo capabilitiesInfo);

		void OnBlockedStatusChanged(long networkHandle, bool blocked);
	}
}
