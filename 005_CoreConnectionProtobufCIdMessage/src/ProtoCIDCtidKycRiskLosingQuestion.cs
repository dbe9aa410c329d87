/*
 * Answers to the risk of losing question; 0 is not specified and 1 to 4 are options named by
 * number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycRiskLosingQuestion
    {
        RISK_LOSING_QUESTION_NOT_SPECIFIED = 0,
        RISK_LOSING_QUESTION_VALUE_1 = 1,
        RISK_LOSING_QUESTION_VALUE_2 = 2,
        RISK_LOSING_QUESTION_VALUE_3 = 3,
        RISK_LOSING_QUESTION_VALUE_4 = 4
    }
}
