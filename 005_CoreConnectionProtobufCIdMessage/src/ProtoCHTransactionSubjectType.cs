/*
 * The party a transaction concerns: client, broker or gateway, as the values 1 to 3.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTransactionSubjectType
    {
        CLIENT = 1,
        BROKER = 2,
        GATEWAY = 3
    }
}
