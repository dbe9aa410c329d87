/*
 * Financial experience answers; 0 is not specified, and no member uses the value 4, so OTHER sits
 * at 5 after BOTH at 3.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidFinancialExperienceDetails
    {
        FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED = 0,
        FINANCIAL_EXPERIENCE_DETAILS_WORKED_IN_A_FINANCIAL_INSTITUTION = 1,
        FINANCIAL_EXPERIENCE_DETAILS_RELEVANT_QUALIFICATION = 2,
        FINANCIAL_EXPERIENCE_DETAILS_BOTH = 3,
        FINANCIAL_EXPERIENCE_DETAILS_OTHER = 5
    }
}
