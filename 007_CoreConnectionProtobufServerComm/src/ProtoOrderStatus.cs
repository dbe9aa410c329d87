using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Values come from the wire only.
    /// </summary>
    [ProtoContract]
    public enum ProtoOrderStatus
    {
        // Values below chosen by this program (the ship names none); the trading stand-in uses the same.
        ORDER_STATUS_ACCEPTED = 1,
        ORDER_STATUS_FILLED = 2,
        ORDER_STATUS_REJECTED = 3,
        ORDER_STATUS_EXPIRED = 4,
        ORDER_STATUS_CANCELLED = 5
    }
}
