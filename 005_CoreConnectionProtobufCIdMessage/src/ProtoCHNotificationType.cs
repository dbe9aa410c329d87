using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHNotificationType
    {
        NOTIFICATION_TAKE_PROFIT_ORDER_FILLED = 1,

        // Chosen (the ship names no more members): the alerts the settings' alerts tab keeps at the hub per trader account.
        NOTIFICATION_PRICE_ALERT = 2,
        NOTIFICATION_MARGIN_CALL = 3,
        NOTIFICATION_ACCOUNT_STATEMENT = 4
    }
}
