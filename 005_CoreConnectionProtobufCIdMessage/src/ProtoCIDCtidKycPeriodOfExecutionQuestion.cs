/*
 * Answers to the period of execution question; 0 is not specified and 1 to 4 are options named
 * only by number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycPeriodOfExecutionQuestion
    {
        PERIOD_OF_EXECUTION_QUESTION_NOT_SPECIFIED = 0,
        PERIOD_OF_EXECUTION_QUESTION_VALUE_1 = 1,
        PERIOD_OF_EXECUTION_QUESTION_VALUE_2 = 2,
        PERIOD_OF_EXECUTION_QUESTION_VALUE_3 = 3,
        PERIOD_OF_EXECUTION_QUESTION_VALUE_4 = 4
    }
}
