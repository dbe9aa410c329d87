/*
 * Six image size steps from NANO (0, the default) up to XTRALARGE (5).
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDFXStreetNewsUrlImageSize
    {
        NANO = 0,
        XTRASMALL = 1,
        SMALL = 2,
        MEDIUM = 3,
        LARGE = 4,
        XTRALARGE = 5
    }
}
