/*
 * Direction of a view: long, short or neutral, with 0 meaning LONG.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDBbspDirectional
    {
        LONG = 0,
        SHORT = 1,
        NEUTRAL = 2
    }
}
