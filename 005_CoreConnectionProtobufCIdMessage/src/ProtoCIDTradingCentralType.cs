/*
 * Five analysis content kinds, with 0, the default, meaning TECHNICAL_ANALYSIS.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDTradingCentralType
    {
        TECHNICAL_ANALYSIS = 0,
        CANDLESTICK = 1,
        ALERT = 2,
        PATTERN = 3,
        RECO = 4
    }
}
