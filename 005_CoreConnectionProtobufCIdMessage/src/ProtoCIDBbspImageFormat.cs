/*
 * Image formats, GIF as 0, the default, and PNG as 1.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDBbspImageFormat
    {
        GIF = 0,
        PNG = 1
    }
}
