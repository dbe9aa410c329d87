using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Numbered like ProtoTradeSide of part 007.
    /// </summary>
    [ProtoContract]
    public enum ProtoCMTradeSide
    {
        BUY = 1
    }
}
