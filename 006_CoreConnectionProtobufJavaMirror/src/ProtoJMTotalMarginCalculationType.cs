using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Numbered like ProtoCHTotalMarginCalculationType.
    /// </summary>
    [ProtoContract]
    public enum ProtoJMTotalMarginCalculationType
    {
        MAX = 0
    }
}
