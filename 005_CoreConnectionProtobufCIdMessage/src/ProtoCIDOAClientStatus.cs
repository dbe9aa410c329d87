/*
 * Client lifecycle states; 0, the default, is submitted, then active, blocked and deleted.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDOAClientStatus
    {
        OA_CLIENT_STATUS_SUBMITTED = 0,
        OA_CLIENT_STATUS_ACTIVE = 1,
        OA_CLIENT_STATUS_BLOCKED = 2,
        OA_CLIENT_STATUS_DELETED = 3
    }
}
