/*
 * Network states: disconnected, connected over Wi-Fi, or connected over data.
 */
namespace Common.Domain.Network
{
    public enum NetworkState
    {
        Disconnected,

        ConnectedWifi,

        ConnectedData
    }
}
