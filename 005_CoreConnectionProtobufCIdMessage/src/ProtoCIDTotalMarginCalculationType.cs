/*
 * Margin totaling modes with the same numbers as ProtoCHTotalMarginCalculationType; converting
 * between them needs a cast.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDTotalMarginCalculationType
    {
        MARGIN_MAX = 0,
        MARGIN_SUM = 1,
        MARGIN_NET = 2
    }
}
