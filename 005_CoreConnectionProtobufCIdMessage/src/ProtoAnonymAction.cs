using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Values come from the wire only.
    /// </summary>
    [ProtoContract]
    public enum ProtoAnonymAction
    {
    }
}
