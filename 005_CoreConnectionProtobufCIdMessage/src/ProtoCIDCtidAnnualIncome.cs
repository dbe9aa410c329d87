/*
 * Annual income brackets; 0 is not specified and 1 to 7 are ranges whose amounts are not encoded
 * in this type.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidAnnualIncome
    {
        ANNUAL_INCOME_NOT_SPECIFIED = 0,
        ANNUAL_INCOME_RANGE_1 = 1,
        ANNUAL_INCOME_RANGE_2 = 2,
        ANNUAL_INCOME_RANGE_3 = 3,
        ANNUAL_INCOME_RANGE_4 = 4,
        ANNUAL_INCOME_RANGE_5 = 5,
        ANNUAL_INCOME_RANGE_6 = 6,
        ANNUAL_INCOME_RANGE_7 = 7
    }
}
