/*
 * Answers to the trade count question; 0 is not specified and 1 to 4 are options named only by
 * number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycAmountOfTradesQuestion
    {
        AMOUNT_OF_TRADES_QUESTION_NOT_SPECIFIED = 0,
        AMOUNT_OF_TRADES_QUESTION_VALUE_1 = 1,
        AMOUNT_OF_TRADES_QUESTION_VALUE_2 = 2,
        AMOUNT_OF_TRADES_QUESTION_VALUE_3 = 3,
        AMOUNT_OF_TRADES_QUESTION_VALUE_4 = 4
    }
}
