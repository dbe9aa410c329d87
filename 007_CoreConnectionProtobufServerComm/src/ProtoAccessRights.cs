using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// What a trader may do; numbered like ProtoCHTraderAccountAccessRights.
    /// </summary>
    [ProtoContract]
    public enum ProtoAccessRights
    {
        FULL_ACCESS = 0
    }
}
