/*
 * Six transaction states serialized as 1 to 6; changing any number alters what peers decode.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTransactionStatus
    {
        SUBMITTED = 1,
        IN_PROCESS = 2,
        PENDING = 3,
        PROCESSED = 4,
        DECLINED = 5,
        REVOKED = 6
    }
}
