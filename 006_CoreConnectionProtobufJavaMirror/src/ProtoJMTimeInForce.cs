using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Numbered after ProtoTimeInForce of part 007 (GOOD_TILL_CANCEL = 1, IMMEDIATE_OR_CANCEL = 2).
    /// </summary>
    [ProtoContract]
    public enum ProtoJMTimeInForce
    {
        GOOD_TILL_DATE = 3
    }
}
