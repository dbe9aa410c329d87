/*
 * Stocks experience in years as low, normal or high, with 0 for not specified.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidStocksExperienceInYears
    {
        STOCKS_EXPERIENCE_IN_YEARS_NOT_SPECIFIED = 0,
        STOCKS_EXPERIENCE_IN_YEARS_LOW = 1,
        STOCKS_EXPERIENCE_IN_YEARS_NORMAL = 2,
        STOCKS_EXPERIENCE_IN_YEARS_HIGH = 3
    }
}
