using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Numbered like ProtoDealStatus of part 007.
    /// </summary>
    [ProtoContract]
    public enum ProtoJMDealStatus
    {
        FILLED = 1
    }
}
