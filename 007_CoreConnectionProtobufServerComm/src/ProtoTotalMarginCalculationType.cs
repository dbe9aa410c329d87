using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Numbered like ProtoCHTotalMarginCalculationType.
    /// </summary>
    [ProtoContract]
    public enum ProtoTotalMarginCalculationType
    {
        MAX = 0
    }
}
