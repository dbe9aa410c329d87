/*
 * Forex trade count brackets for the last twelve months; 0 means not specified and 1 to 8 are
 * brackets whose bounds this type does not carry.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidAmountOfForexTradesLast12Months
    {
        FOREX_TRADES_NOT_SPECIFIED = 0,
        FOREX_TRADES_RANGE_1 = 1,
        FOREX_TRADES_RANGE_2 = 2,
        FOREX_TRADES_RANGE_3 = 3,
        FOREX_TRADES_RANGE_4 = 4,
        FOREX_TRADES_RANGE_5 = 5,
        FOREX_TRADES_RANGE_6 = 6,
        FOREX_TRADES_RANGE_7 = 7,
        FOREX_TRADES_RANGE_8 = 8
    }
}
