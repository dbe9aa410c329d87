/*
 * Stock trade count brackets for the last twelve months; 0 is not specified and 1 to 5 are
 * brackets with no bounds given here.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidAmountOfStocksTradesLast12Months
    {
        STOCKS_TRADES_NOT_SPECIFIED = 0,
        STOCKS_TRADES_RANGE_1 = 1,
        STOCKS_TRADES_RANGE_2 = 2,
        STOCKS_TRADES_RANGE_3 = 3,
        STOCKS_TRADES_RANGE_4 = 4,
        STOCKS_TRADES_RANGE_5 = 5
    }
}
