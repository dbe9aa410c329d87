using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// Completes when the device is (or next becomes) connected to a network.
    /// </summary>
    public interface INetworkStateBecomesConnectedProvider
    {
        Task BecomesConnected { get; }
    }
}
