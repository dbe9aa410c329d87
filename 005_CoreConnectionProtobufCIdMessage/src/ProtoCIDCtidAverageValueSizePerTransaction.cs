/*
 * Average transaction size as not specified (0), then low, average or high.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidAverageValueSizePerTransaction
    {
        AVG_VALUE_NOT_SPECIFIED = 0,
        AVG_VALUE_LOW = 1,
        AVG_VALUE_AVG = 2,
        AVG_VALUE_HIGH = 3
    }
}
