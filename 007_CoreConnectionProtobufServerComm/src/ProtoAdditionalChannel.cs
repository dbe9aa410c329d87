using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Values come from the wire only.
    /// </summary>
    [ProtoContract]
    public enum ProtoAdditionalChannel
    {
    }
}
