/*
 * Defines the protobuf-net contract for an update request. It carries the object's type, key,
 * version and new data, all required. The payload type is optional: it reads as
 * HUB_CLOUD_UPDATE_REQ while unset and is written only once assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoHubCloudUpdateReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_UPDATE_REQ)]
        public ProtoHubCloudPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_UPDATE_REQ;
            set
            {
                this.__pbn__PayloadType = value;
            }
        }

        /// <summary>
        /// Required and initialised to the watchlist type, so it is always written even when not
        /// set.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "type")]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(3, IsRequired = true, Name = "key")]
        public string Key { get; set; }

        /// <summary>
        /// Required; an unassigned version is written as 0.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "version")]
        public long Version { get; set; }

        /// <summary>
        /// Required, but it has no initial value, so it stays null until assigned.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "data")]
        public byte[] Data { get; set; }

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Logs only Key and Version. Type and Data are not recorded, unlike the remove request,
        /// which also logs Type.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Key, nameof(Key))
                .Property(Version, nameof(Version));
        }

        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

        public void ResetPayloadType() => this.__pbn__PayloadType = null;
    }
}
