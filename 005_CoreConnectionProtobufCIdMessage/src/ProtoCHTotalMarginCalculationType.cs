/*
 * Three ways to combine margin into a total; MAX is 0, so default(T) gives MAX.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTotalMarginCalculationType
    {
        MAX = 0,
        SUM = 1,
        NET = 2
    }
}
