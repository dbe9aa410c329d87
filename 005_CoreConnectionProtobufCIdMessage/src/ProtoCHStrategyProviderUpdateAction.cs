/*
 * Create, delete and update actions for a strategy provider, serialized as the values 1 to 3.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHStrategyProviderUpdateAction
    {
        CREATE_STRATEGY_PROVIDER = 1,
        DELETE_STRATEGY_PROVIDER = 2,
        UPDATE_STRATEGY_PROVIDER = 3
    }
}
