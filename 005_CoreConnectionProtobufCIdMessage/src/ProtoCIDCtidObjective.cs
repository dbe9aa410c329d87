/*
 * Trading objectives; 0 is not specified and 1 to 5 name the objective kinds.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidObjective
    {
        OBJECTIVE_NOT_SPECIFIED = 0,
        OBJECTIVE_SPECULATIVE = 1,
        OBJECTIVE_HEDGING = 2,
        OBJECTIVE_RISK_MANAGEMENT = 3,
        OBJECTIVE_DIVERSIFICATION = 4,
        OBJECTIVE_INVESTMENT = 5
    }
}
