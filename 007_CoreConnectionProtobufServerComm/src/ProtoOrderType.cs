using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Numbered like ProtoCHOrderType.
    /// </summary>
    [ProtoContract]
    public enum ProtoOrderType
    {
        MARKET = 1
    }
}
