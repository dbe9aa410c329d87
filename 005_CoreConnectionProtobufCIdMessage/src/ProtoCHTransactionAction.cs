/*
 * Five transaction actions, serialized as the numbers 1 to 5.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTransactionAction
    {
        SUBMIT = 1,
        UPDATE = 2,
        PROCESS = 3,
        DECLINE = 4,
        REVOKE = 5
    }
}
