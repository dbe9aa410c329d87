using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoJMProviderStatus
    {
        PROVIDER_STARTED = 1,
        // Chosen (the ship names only PROVIDER_STARTED).
        PROVIDER_STOPPED = 2
    }
}
