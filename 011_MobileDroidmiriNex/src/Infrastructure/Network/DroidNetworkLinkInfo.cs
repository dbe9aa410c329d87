/*
 * Immutable holder for a network's interface name, as taken from Android link properties.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network;

public class DroidNetworkLinkInfo
{
    public DroidNetworkLinkInfo(string interfaceName)
    {
        InterfaceName = interfaceName;
    }

    public string InterfaceName { get; }
}
