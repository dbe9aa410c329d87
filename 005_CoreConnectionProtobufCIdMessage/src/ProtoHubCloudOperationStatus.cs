using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoHubCloudOperationStatus
    {
        HUB_CLOUD_OPERATION_STATUS_INTERNAL_ERROR = 1,
        // Chosen (the ship names no other status): the operation was done; the key is not stored; the version sent is not the stored one.
        HUB_CLOUD_OPERATION_STATUS_OK = 2,
        HUB_CLOUD_OPERATION_STATUS_NOT_FOUND = 3,
        HUB_CLOUD_OPERATION_STATUS_VERSION_MISMATCH = 4
    }
}
