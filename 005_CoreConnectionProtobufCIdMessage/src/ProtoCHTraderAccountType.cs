/*
 * Trader account kinds, with 0, the C# default, meaning HEDGED.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTraderAccountType
    {
        HEDGED = 0,
        NETTED = 1,
        SPREAD_BETTING = 2
    }
}
