/*
 * Defines the protobuf-net contract for a remove request, naming the object by type and key
 * together with a required version. The payload type is the only optional field. It reads as
 * HUB_CLOUD_REMOVE_REQ while unset and is written only after an explicit assignment.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoHubCloudRemoveReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_REMOVE_REQ)]
        public ProtoHubCloudPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_REMOVE_REQ;
            set
            {
                this.__pbn__PayloadType = value;
            }
        }

        /// <summary>
        /// Required; it is written as the watchlist type unless the caller changes it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "type")]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(3, IsRequired = true, Name = "key")]
        public string Key { get; set; }

        /// <summary>
        /// Required, so a version of 0 is still sent.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "version")]
        public long Version { get; set; }

        /// <summary>
        /// Logs all three addressing fields; there is no data payload to leave out.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Key, nameof(Key))
                .Property(Type, nameof(Type))
                .Property(Version, nameof(Version));
        }

        /// <summary>
        /// Casts the enum to uint for IHasPayloadType consumers.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

        public void ResetPayloadType() => this.__pbn__PayloadType = null;
    }
}
