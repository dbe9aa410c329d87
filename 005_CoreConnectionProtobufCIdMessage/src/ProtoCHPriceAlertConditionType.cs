namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Both conditions include equality, so a price exactly at the threshold satisfies either one.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPriceAlertConditionType
    {
        // Greater than or equal to a certain price
        PRICE_CONDITION_GREATER_OR_EQUAL = 1,

        // Less than or equal to a certain price
        PRICE_CONDITION_LESS_OR_EQUAL = 2,
    }
}
