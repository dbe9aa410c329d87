using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoManualDealReason
    {
        MANUAL_DEAL_REASON_ALWAYS_MANUAL = 1
    }
}
