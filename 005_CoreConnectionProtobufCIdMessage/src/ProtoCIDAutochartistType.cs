/*
 * Three analysis result kinds, serialized as the values 1 to 3.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDAutochartistType
    {
        CHART = 1,
        FIBONACCI = 2,
        KEY_LEVEL = 3
    }
}
