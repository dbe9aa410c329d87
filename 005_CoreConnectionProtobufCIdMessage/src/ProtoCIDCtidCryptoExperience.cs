/*
 * Crypto experience answers; 0 is not specified and 1 to 5 are options named only by number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidCryptoExperience
    {
        CRYPTO_EXPERIENCE_NOT_SPECIFIED = 0,
        CRYPTO_EXPERIENCE_VALUE_1 = 1,
        CRYPTO_EXPERIENCE_VALUE_2 = 2,
        CRYPTO_EXPERIENCE_VALUE_3 = 3,
        CRYPTO_EXPERIENCE_VALUE_4 = 4,
        CRYPTO_EXPERIENCE_VALUE_5 = 5
    }
}
