using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoExecutionType
    {
        ORDER_ACCEPTED = 1,
        ORDER_CANCELLED = 2,
        ORDER_REJECTED = 3,
        ORDER_EXPIRED = 4,
        // Values below chosen by this program (the ship names none); the trading stand-in uses the same.
        ORDER_FILLED = 5,
        ORDER_REPLACED = 6,
        ORDER_PARTIAL_FILL = 7,
        DEPOSIT_WITHDRAW = 8
    }
}
