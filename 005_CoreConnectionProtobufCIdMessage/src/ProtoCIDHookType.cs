/*
 * Hook kinds; only one member exists, with value 1, so default(T) names none.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDHookType
    {
        FREE_TRADES_PERIOD = 1
    }
}
