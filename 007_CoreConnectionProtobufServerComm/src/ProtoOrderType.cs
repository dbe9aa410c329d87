using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Numbered like ProtoCHOrderType.
    /// </summary>
    [ProtoContract]
    public enum ProtoOrderType
    {
        MARKET = 1,
        // Values below chosen by this program (the ship names none); the trading stand-in uses the same.
        LIMIT = 2,
        STOP = 3,
        STOP_LOSS_TAKE_PROFIT = 4,
        MARKET_RANGE = 5,
        STOP_LIMIT = 6
    }
}
