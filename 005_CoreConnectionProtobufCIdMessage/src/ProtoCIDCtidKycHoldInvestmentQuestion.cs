/*
 * Answers to the hold investment question; 0 is not specified and 1 to 6 are options named only by
 * number, with no wording carried in this type.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycHoldInvestmentQuestion
    {
        HOLD_INVESTMENT_QUESTION_NOT_SPECIFIED = 0,
        HOLD_INVESTMENT_QUESTION_VALUE_1 = 1,
        HOLD_INVESTMENT_QUESTION_VALUE_2 = 2,
        HOLD_INVESTMENT_QUESTION_VALUE_3 = 3,
        HOLD_INVESTMENT_QUESTION_VALUE_4 = 4,
        HOLD_INVESTMENT_QUESTION_VALUE_5 = 5,
        HOLD_INVESTMENT_QUESTION_VALUE_6 = 6
    }
}
