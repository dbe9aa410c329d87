/*
 * Two analysis horizons; 0, the default, means INTRADAY.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDAnalyticalDataTargetTerm
    {
        INTRADAY = 0,
        SHORT_TERM = 1
    }
}
