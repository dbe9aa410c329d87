/*
 * Forex experience in years as four levels from low to very high, with 0 for not specified.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidForexExperienceInYears
    {
        FOREX_EXPERIENCE_IN_YEARS_NOT_SPECIFIED = 0,
        FOREX_EXPERIENCE_IN_YEARS_LOW = 1,
        FOREX_EXPERIENCE_IN_YEARS_NORMAL = 2,
        FOREX_EXPERIENCE_IN_YEARS_HIGH = 3,
        FOREX_EXPERIENCE_IN_YEARS_VERY_HIGH = 4
    }
}
