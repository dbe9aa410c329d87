using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Codes of the hub cloud messages; each value is the code that HubCloudMessagesMapModule maps to the message that names the member.
    /// </summary>
    [ProtoContract]
    public enum ProtoHubCloudPayloadType
    {
        HUB_CLOUD_GET_REQ = 1000001,
        HUB_CLOUD_GET_RES = 1000002,
        HUB_CLOUD_CREATE_REQ = 1000003,
        HUB_CLOUD_CREATE_RES = 1000004,
        HUB_CLOUD_UPDATE_REQ = 1000005,
        HUB_CLOUD_UPDATE_RES = 1000006,
        HUB_CLOUD_REMOVE_REQ = 1000007,
        HUB_CLOUD_REMOVE_RES = 1000008,
        HUB_CLOUD_GET_ALL_REQ = 1000009,
        HUB_CLOUD_GET_ALL_RES = 1000010,
        HUB_CLOUD_SEARCH_REQ = 1000011,
        HUB_CLOUD_SEARCH_RES = 1000012,
        HUB_CLOUD_CREATE_EVENT = 1100001,
        HUB_CLOUD_UPDATE_EVENT = 1100002,
        HUB_CLOUD_REMOVE_EVENT = 1100003
    }
}
