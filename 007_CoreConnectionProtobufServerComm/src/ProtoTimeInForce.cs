using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoTimeInForce
    {
        GOOD_TILL_CANCEL = 1,
        IMMEDIATE_OR_CANCEL = 2
    }
}
