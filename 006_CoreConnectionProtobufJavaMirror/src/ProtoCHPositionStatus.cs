using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Numbered like ProtoPositionStatus of part 007.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHPositionStatus
    {
        POSITION_STATUS_OPEN = 1
    }
}
