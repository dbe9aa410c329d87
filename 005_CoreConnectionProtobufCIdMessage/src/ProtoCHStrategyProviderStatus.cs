/*
 * Two strategy provider states, serialized by protobuf-net as the numbers 1 and 2.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCHStrategyProviderStatus
    {
        STRATEGY_PROVIDER_STATUS_CREATED = 1,
        STRATEGY_PROVIDER_STATUS_OK = 2
    }
}
