/*
 * Two news feeds, with 0, the default, meaning the general feed.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDFXStreetNewsFeed
    {
        GENERAL_FEED = 0,
        CRYPTO_FEED = 1
    }
}
