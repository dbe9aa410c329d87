using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Numbered like ProtoCHFeedbackType.
    /// </summary>
    [ProtoContract]
    public enum ProtoFeedbackType
    {
        POSITIVE = 1
    }
}
