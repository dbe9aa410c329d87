using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoOrderTriggerMethod
    {
        TRADE = 1,
        // Values below chosen by this program (the ship names none); the trading stand-in uses the same.
        OPPOSITE = 2,
        DOUBLE_TRADE = 3,
        DOUBLE_OPPOSITE = 4
    }
}
