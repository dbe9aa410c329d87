using Common.Domain.Connection;

namespace Common.Domain.CId
{
    /// <summary>
    /// State of the identity hub connection and, once disconnected, why.
    /// </summary>
    public interface ICIdConnectionStatus
    {
        CIdMainConnectionState State { get; }

        DisconnectReason? DisconnectReason { get; }

        bool IsDisconnectedManually { get; }
    }
}
