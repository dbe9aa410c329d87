/*
 * Defines the protobuf-net contract for the reply to an update call. It carries a required
 * operation status, an optional message and an optional new version, each optional value tracked
 * through a nullable backing field. The ShouldSerialize and Reset pairs read those fields to
 * decide what goes on the wire, and the getters return "", 0 or HUB_CLOUD_UPDATE_RES when nothing
 * was set.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoHubCloudUpdateRes : IExtensible, IHasPayloadType, ICIdCloudProtoResponseObject, ILoggableProtoObject
    {
        /// <summary>
        /// Stores unknown fields from the wire for round-tripping.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;
        private string __pbn__Message;
        private long? __pbn__NewVersion;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_UPDATE_RES)]
        public ProtoHubCloudPayloadType PayloadType
        {
            // Reads as HUB_CLOUD_UPDATE_RES when unset; ShouldSerializePayloadType still reports
            // false in that case.
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_UPDATE_RES;
            set
            {
                this.__pbn__PayloadType = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "status")]
        public ProtoHubCloudOperationStatus Status { get; set; } = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_INTERNAL_ERROR;

        [ProtoMember(3, Name = "message")]
        [DefaultValue("")]
        public string Message
        {
            // An absent message and an empty one both read as "" here; ShouldSerializeMessage
            // distinguishes them.
            get => this.__pbn__Message ?? "";
            set => this.__pbn__Message = value;
        }

        [ProtoMember(4, Name = "newVersion")]
        public long NewVersion
        {
            // An unset version reads as 0, and ShouldSerializeNewVersion returns false until a
            // value is assigned.
            get => this.__pbn__NewVersion.GetValueOrDefault();
            set => this.__pbn__NewVersion = value;
        }

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs the result fields only; the payload type is not included.
            protoLogger
                .Property(NewVersion, nameof(NewVersion))
                .Property(Status, nameof(Status))
                .Property(Message, nameof(Message));
        }

        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        public bool ShouldSerializeMessage() => this.__pbn__Message != null;

        public void ResetMessage() => this.__pbn__Message = null;

        public bool ShouldSerializeNewVersion() => this.__pbn__NewVersion.HasValue;

        /// <summary>
        /// Returns the version to absent so it is dropped from the next serialization.
        /// </summary>
        public void ResetNewVersion() => this.__pbn__NewVersion = new long?();
    }
}
