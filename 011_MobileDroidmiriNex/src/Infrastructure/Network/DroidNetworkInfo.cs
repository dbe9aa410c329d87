namespace Mobile.Droid.miriNex.Infrastructure.Network;

/// <summary>
/// Last known state of one network: its handle, link and capabilities (either may be unknown yet).
/// </summary>
public class DroidNetworkInfo
{
    public DroidNetworkInfo(long networkHandle, DroidNetworkLinkInfo linkInfo, DroidNetworkCapabilitiesInfo capabilities)
    {
        NetworkHandle = networkHandle;
        LinkInfo = linkInfo;
        Capabilities = capabilities;
    }

    public long NetworkHandle { get; }

    public DroidNetworkLinkInfo LinkInfo { get; }

    public DroidNetworkCapabilitiesInfo Capabilities { get; }
}
