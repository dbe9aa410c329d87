using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// How positions are kept; numbered like ProtoCHTraderAccountType.
    /// </summary>
    [ProtoContract]
    public enum ProtoAccountType
    {
        HEDGED = 0
    }
}
