using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoHubCloudOperationStatus
    {
        HUB_CLOUD_OPERATION_STATUS_INTERNAL_ERROR = 1
    }
}
