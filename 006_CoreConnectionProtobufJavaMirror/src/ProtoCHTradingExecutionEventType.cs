using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Numbered like ProtoExecutionType of part 007.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHTradingExecutionEventType
    {
        ORDER_ACCEPTED = 1
    }
}
