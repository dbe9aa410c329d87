/*
 * Ten payment methods for a transaction, serialized as 1 to 10; NOT_DEFINED is 1, not 0, so
 * default(T) names no member.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHTransactionMethod
    {
        NOT_DEFINED = 1,
        WIRE_TRANSFER = 2,
        NO_DEPOSIT_BONUS = 3,
        BONUS = 4,
        CREDIT_CARD = 5,
        DEBIT_CARD = 6,
        SKRILL = 7,
        NETELLER = 8,
        QIWI = 9,
        WEB_MONEY = 10
    }
}
