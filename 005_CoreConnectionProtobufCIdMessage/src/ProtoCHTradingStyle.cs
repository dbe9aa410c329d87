/*
 * Six trading style tags serialized as 1 to 6; no member has 0, so default(T) matches none of
 * them.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTradingStyle
    {
        TRADING_STYLE_SCALPING = 1,
        TRADING_STYLE_TREND_FOLLOWING = 2,
        TRADING_STYLE_RANGE = 3,
        TRADING_STYLE_FUNDAMENTAL = 4,
        TRADING_STYLE_PATTERNS = 5,
        TRADING_STYLE_FREESTYLE = 6
    }
}
