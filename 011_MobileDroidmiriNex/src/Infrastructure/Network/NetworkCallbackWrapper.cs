/*
 * Android network callback that forwards each event to the connectivity logger, keyed by network
 * handle. Android objects are translated into plain info types before logging. Each override logs
 * first, then raises Invalidated so listeners can re-read connectivity, then calls the base
 * implementation. Link-property changes are logged but raise no Invalidated.
 */
using System;
using System.Linq;
using Android.Net;
using Android.OS;
using Mobile.Droid.Infrastructure.Network;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Network;

public class NetworkCallbackWrapper : ConnectivityManager.NetworkCallback, INetworkCallback
{
    private readonly IDroidConnectivityInfoLogger _connectivityInfoLogger;

    public NetworkCallbackWrapper(IDroidConnectivityInfoLogger connectivityInfoLogger)
    {
        _connectivityInfoLogger = connectivityInfoLogger;
    }

    /// <summary>
    /// Only the interface name is kept from the link properties.
    /// </summary>
    private static DroidNetworkLinkInfo Translate(LinkProperties linkProperties)
    {
        return new DroidNetworkLinkInfo(linkProperties.InterfaceName);
    }

    /// <summary>
    /// The handle identifies the network across callbacks, which lets the logger merge later link
    /// and capability updates into the same entry.
    /// </summary>
    public override void OnAvailable(Android.Net.Network network)
    {
        _connectivityInfoLogger.OnAvailable(network.NetworkHandle);
        this.RaiseInvalidated();

        base.OnAvailable(network);
    }

    public override void OnLosing(Android.Net.Network network, int maxMsToLive)
    {
        _connectivityInfoLogger.OnLosing(network.NetworkHandle, maxMsToLive);
        this.RaiseInvalidated();

        base.OnLosing(network, maxMsToLive);
    }

    public override void OnLost(Android.Net.Network network)
    {
        _connectivityInfoLogger.OnLost(network.NetworkHandle);
        this.RaiseInvalidated();

        base.OnLost(network);
    }

    public override void OnUnavailable()
    {
        _connectivityInfoLogger.OnUnavailable();
        this.RaiseInvalidated();

        base.OnUnavailable();
    }

    public event Action? Invalidated;

    public override void OnCapabilitiesChanged(Android.Net.Network network, NetworkCapabilities networkCapabilities)
    {
        _connectivityInfoLogger.OnCapabilitiesChanged(network.NetworkHandle, Translate(networkCapabilities));

        this.RaiseInvalidated();

        base.OnCapabilitiesChanged(network, networkCapabilities);
    }

    public override void OnLinkPropertiesChanged(Android.Net.Network network, LinkProperties linkProperties)
    {
        _connectivityInfoLogger.OnLinkPropertiesChanged(network.NetworkHandle, Translate(linkProperties));

        base.OnLinkPropertiesChanged(network, linkProperties);
    }

    private static DroidNetworkCapabilitiesInfo Translate(NetworkCapabilities networkCapabilities)
    {
        // Every value the enum binding defines is tested. The result holds exactly the known
        // capabilities and transports that the network reports.
        var allNetCapabilities = (NetCapability[])Enum.GetValues(typeof(NetCapability));
        var allTransportTypes = (TransportType[])Enum.GetValues(typeof(TransportType));

        var activeNetCapabilities = allNetCapabilities
            .Where(networkCapabilities.HasCapability)
            .ToArray();

        var activeTransportTypes = allTransportTypes
            .Where(networkCapabilities.HasTransport)
            .ToArray();
            
        // SignalStrength exists only from API 29. On older versions null is stored, and the
        // formatter then omits the line.
        var signalStrength = (int)Build.VERSION.SdkInt < 29 ? (int?)null : networkCapabilities.SignalStrength;
        var downstreamKbps = networkCapabilities.LinkDownstreamBandwidthKbps;
        var upstreamKbps = networkCapabilities.LinkUpstreamBandwidthKbps;

        return new DroidNetworkCapabilitiesInfo(downstreamKbps, upstreamKbps, signalStrength, activeNetCapabilities, activeTransportTypes);
    }

    public override void OnBlockedStatusChanged(Android.Net.Network network, bool blocked)
    {
        _connectivityInfoLogger.OnBlockedStatusChanged(network.NetworkHandle, blocked);

        this.RaiseInvalidated();

        base.OnBlockedStatusChanged(network, blocked);
    }

    private void RaiseInvalidated()
    {
        Invalidated.Raise();
    }
}
