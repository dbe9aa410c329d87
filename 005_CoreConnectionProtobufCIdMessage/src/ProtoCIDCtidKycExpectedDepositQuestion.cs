/*
 * Answers to the expected deposit question; 0 is not specified and 1 to 4 are options named only
 * by number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycExpectedDepositQuestion
    {
        EXPECTED_DEPOSIT_QUESTION_NOT_SPECIFIED = 0,
        EXPECTED_DEPOSIT_QUESTION_VALUE_1 = 1,
        EXPECTED_DEPOSIT_QUESTION_VALUE_2 = 2,
        EXPECTED_DEPOSIT_QUESTION_VALUE_3 = 3,
        EXPECTED_DEPOSIT_QUESTION_VALUE_4 = 4
    }
}
