using System;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// Receives the device's network callbacks; Invalidated fires when connectivity must be read again.
    /// </summary>
    public interface INetworkCallback
    {
        event Action Invalidated;
    }
}
