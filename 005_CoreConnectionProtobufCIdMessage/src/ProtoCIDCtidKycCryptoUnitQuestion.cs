/*
 * Answers to the crypto unit question: 0 for not specified, then options 1 to 4 named only by
 * number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycCryptoUnitQuestion
    {
        CRYPTO_UNIT_QUESTION_NOT_SPECIFIED = 0,
        CRYPTO_UNIT_QUESTION_VALUE_1 = 1,
        CRYPTO_UNIT_QUESTION_VALUE_2 = 2,
        CRYPTO_UNIT_QUESTION_VALUE_3 = 3,
        CRYPTO_UNIT_QUESTION_VALUE_4 = 4
    }
}
