/*
 * Answers to the marital status question; 0 is not specified and 1 to 4 are options named only by
 * number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycMaritalStatusQuestion
    {
        MARITAL_STATUS_QUESTION_NOT_SPECIFIED = 0,
        MARITAL_STATUS_QUESTION_VALUE_1 = 1,
        MARITAL_STATUS_QUESTION_VALUE_2 = 2,
        MARITAL_STATUS_QUESTION_VALUE_3 = 3,
        MARITAL_STATUS_QUESTION_VALUE_4 = 4
    }
}
