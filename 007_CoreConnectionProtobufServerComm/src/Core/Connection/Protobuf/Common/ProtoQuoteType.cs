using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoQuoteType
    {
        BID = 1,
        // Values below chosen by this program (the ship names none); the stand-in uses the same.
        ASK = 2
    }
}
