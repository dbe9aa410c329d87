/*
 * Create, update or delete, numbered from 0, so default(T) is ACTION_CREATE.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDAction
    {
        ACTION_CREATE = 0,
        ACTION_UPDATE = 1,
        ACTION_DELETE = 2
    }
}
