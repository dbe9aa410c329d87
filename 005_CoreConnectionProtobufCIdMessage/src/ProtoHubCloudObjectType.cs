/*
 * Cloud-stored object kinds: a watchlist (1) or its order (2); none has 0.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoHubCloudObjectType
    {
        HUB_CLOUD_OBJECT_TYPE_WATCHLIST = 1,
        HUB_CLOUD_OBJECT_TYPE_WATCHLIST_ORDER = 2
    }
}
