/*
 * Mobile platforms: 0, the default, is ANDROID and 1 is IOS.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDOperationSystem
    {
        ANDROID = 0,
        IOS = 1
    }
}
