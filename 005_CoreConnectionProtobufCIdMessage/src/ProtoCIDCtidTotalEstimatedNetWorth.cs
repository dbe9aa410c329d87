/*
 * Net worth brackets; 0 is not specified and 1 to 7 are ranges whose amounts this type does not
 * carry.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidTotalEstimatedNetWorth
    {
        NET_WORTH_NOT_SPECIFIED = 0,
        NET_WORTH_RANGE_1 = 1,
        NET_WORTH_RANGE_2 = 2,
        NET_WORTH_RANGE_3 = 3,
        NET_WORTH_RANGE_4 = 4,
        NET_WORTH_RANGE_5 = 5,
        NET_WORTH_RANGE_6 = 6,
        NET_WORTH_RANGE_7 = 7
    }
}
