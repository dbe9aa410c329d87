/*
 * Create, delete and update actions for a strategy follower, serialized as the values 1 to 3.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHStrategyFollowerUpdateAction
    {
        CREATE_STRATEGY_FOLLOWER = 1,
        DELETE_STRATEGY_FOLLOWER = 2,
        UPDATE_STRATEGY_FOLLOWER = 3
    }
}
