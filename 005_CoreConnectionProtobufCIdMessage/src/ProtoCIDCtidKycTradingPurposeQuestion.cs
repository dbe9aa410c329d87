/*
 * Answers to the trading purpose question; 0 is not specified and 1 to 7 are options named only by
 * number, with no wording held in this type.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycTradingPurposeQuestion
    {
        TRADING_PURPOSE_QUESTION_NOT_SPECIFIED = 0,
        TRADING_PURPOSE_QUESTION_VALUE_1 = 1,
        TRADING_PURPOSE_QUESTION_VALUE_2 = 2,
        TRADING_PURPOSE_QUESTION_VALUE_3 = 3,
        TRADING_PURPOSE_QUESTION_VALUE_4 = 4,
        TRADING_PURPOSE_QUESTION_VALUE_5 = 5,
        TRADING_PURPOSE_QUESTION_VALUE_6 = 6,
        TRADING_PURPOSE_QUESTION_VALUE_7 = 7
    }
}
