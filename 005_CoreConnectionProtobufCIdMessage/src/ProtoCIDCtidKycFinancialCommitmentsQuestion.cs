/*
 * Answers to the financial commitments question; 0 is not specified and 1 to 5 are options named
 * only by number, whose wording this type does not carry.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycFinancialCommitmentsQuestion
    {
        FINANCIAL_COMMITMENTS_QUESTION_NOT_SPECIFIED = 0,
        FINANCIAL_COMMITMENTS_QUESTION_VALUE_1 = 1,
        FINANCIAL_COMMITMENTS_QUESTION_VALUE_2 = 2,
        FINANCIAL_COMMITMENTS_QUESTION_VALUE_3 = 3,
        FINANCIAL_COMMITMENTS_QUESTION_VALUE_4 = 4,
        FINANCIAL_COMMITMENTS_QUESTION_VALUE_5 = 5
    }
}
