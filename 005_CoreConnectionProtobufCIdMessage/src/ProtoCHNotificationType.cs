using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHNotificationType
    {
        NOTIFICATION_TAKE_PROFIT_ORDER_FILLED = 1
    }
}
