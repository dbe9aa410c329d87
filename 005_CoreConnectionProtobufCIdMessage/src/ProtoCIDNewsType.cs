using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDNewsType
    {
        /// <summary>
        /// Nine economic news categories serialized as 1 to 9; no member has 0, so default(T) names
        /// none of them.
        /// </summary>
        INTEREST_RATES = 1,
        LIQUIDITY_AND_BALANCE = 2,
        CONSUMPTION_AND_INFLATION = 3,
        INDUSTRIAL_AND_NON_INDUSTRIAL_ACTIVITY = 4,
        GOVERNMENT = 5,
        CONFIDENCE_INDICES = 6,
        EMPLOYMENT = 7,
        CENTRAL_BANKS = 8,
        HOLIDAYS = 9
    }
}
