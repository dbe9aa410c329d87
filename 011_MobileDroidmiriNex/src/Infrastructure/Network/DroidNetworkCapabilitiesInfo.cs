using System.Collections.Generic;
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network;

/// <summary>
/// The capabilities Android reports for a network; SignalStrength is null where the OS does not give it.
/// </summary>
public class DroidNetworkCapabilitiesInfo
{
    public DroidNetworkCapabilitiesInfo(int linkDownstreamBandwidthKbps, int linkUpstreamBandwidthKbps, int? signalStrength, IReadOnlyList<NetCapability> capabilities, IReadOnlyList<TransportType> activeTransports)
    {
        LinkDownstreamBandwidthKbps = linkDownstreamBandwidthKbps;
        LinkUpstreamBandwidthKbps = linkUpstreamBandwidthKbps;
        SignalStrength = signalStrength;
        Capabilities = capabilities;
        ActiveTransports = activeTransports;
    }

    public int LinkDownstreamBandwidthKbps { get; }

    public int LinkUpstreamBandwidthKbps { get; }

    public int? SignalStrength { get; }

    public IReadOnlyList<NetCapability> Capabilities { get; }

    public IReadOnlyList<TransportType> ActiveTransports { get; }
}
