/*
 * Deposit or withdrawal, the two transaction directions, serialized as 1 and 2.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTransactionType
    {
        TRANSACTION_DEPOSIT = 1,
        TRANSACTION_WITHDRAW = 2
    }
}
