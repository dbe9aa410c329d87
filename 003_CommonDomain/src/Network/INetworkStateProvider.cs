/*
 * Reports the network state, raises Changed for subscribers, and is disposable.
 */
using System;

namespace Common.Domain.Network
{
    public interface INetworkStateProvider : IDisposable
    {
        NetworkState NetworkState { get; }
        event Action Changed;
    }
}
