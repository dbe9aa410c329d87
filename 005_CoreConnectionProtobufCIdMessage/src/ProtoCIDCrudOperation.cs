/*
 * Create, update, delete and diff-update operations as the values 1 to 4; none has 0.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCrudOperation
    {
        PROTO_CREATE = 1,
        PROTO_UPDATE = 2,
        PROTO_DELETE = 3,
        PROTO_UPDATE_DIFF = 4
    }
}
