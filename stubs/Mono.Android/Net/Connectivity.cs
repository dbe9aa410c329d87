// Stand-in for Mono.Android's Android.Net connectivity types (ConnectivityManager.NetworkCallback, Network,
// NetworkCapabilities, LinkProperties): the host reports networks to a callback only when something calls it;
// capabilities and link properties are plain values.
using System;
using System.Collections.Generic;

namespace Android.Net
{
	public enum NetCapability { Mms = 0, Supl = 1, Dun = 2, Fota = 3, Ims = 4, Cbs = 5, WifiP2p = 6, Ia = 7, Rcs = 8, Xcap = 9, Eims = 10, NotMetered = 11, Internet = 12, NotRestricted = 13, Trusted = 14, NotVpn = 15, Validated = 16, CaptivePortal = 17, NotRoaming = 18, Foreground = 19, NotCongested = 20, NotSuspended = 21 }

	public enum TransportType { Cellular = 0, Wifi = 1, Bluetooth = 2, Ethernet = 3, Vpn = 4, WifiAware = 5, Lowpan = 6 }

	public class Network : Java.Lang.Object
	{
		/// <summary>
		/// Public here; Android gives apps no public constructor, only Network.fromNetworkHandle.
		/// </summary>
		public Network(long networkHandle) { NetworkHandle = networkHandle; }
		public long NetworkHandle { get; }
	}

	public class NetworkCapabilities : Java.Lang.Object
	{
		public ISet<NetCapability> NetCapabilities { get; } = new HashSet<NetCapability>();
		public ISet<TransportType> Transports { get; } = new HashSet<TransportType>();
		public bool HasCapability(NetCapability capability) => NetCapabilities.Contains(capability);
		public bool HasTransport(TransportType transportType) => Transports.Contains(transportType);
		public int SignalStrength { get; set; } = int.MinValue;
		public int LinkDownstreamBandwidthKbps { get; set; }
		public int LinkUpstreamBandwidthKbps { get; set; }
	}

	public class LinkProperties : Java.Lang.Object
	{
		public string InterfaceName { get; set; }
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		public class NetworkCallback : Java.Lang.Object
		{
			public virtual void OnAvailable(Network network) { }
			public virtual void OnLosing(Network network, int maxMsToLive) { }
			public virtual void OnLost(Network network) { }
			public virtual void OnUnavailable() { }
			public virtual void OnCapabilitiesChanged(Network network, NetworkCapabilities networkCapabilities) { }
			public virtual void OnLinkPropertiesChanged(Network network, LinkProperties linkProperties) { }
			public virtual void OnBlockedStatusChanged(Network network, bool blocked) { }
		}
	}
}
