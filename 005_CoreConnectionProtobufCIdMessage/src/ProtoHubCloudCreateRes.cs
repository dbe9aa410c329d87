/*
 * Defines the protobuf-net contract for the reply to a create call, carrying a status, an optional
 * text message and the new version. Each optional field is backed by a nullable field. The
 * ShouldSerialize and Reset pairs, which protobuf-net finds by naming convention, use it to tell
 * an unset field from one set to its default, and only set fields are written. Getters hide the
 * nullability by falling back to defaults.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoHubCloudCreateRes : IExtensible, IHasPayloadType, ICIdCloudProtoResponseObject, ILoggableProtoObject
    {
        /// <summary>
        /// Holds unknown fields read from the wire so they survive a later re-serialization; it is
        /// created on demand when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;
        private string __pbn__Message;
        private long? __pbn__NewVersion;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_CREATE_RES)]
        public ProtoHubCloudPayloadType PayloadType
        {
            // Reads as HUB_CLOUD_CREATE_RES while unset, but ShouldSerializePayloadType stays
            // false, so the field is written only after an explicit assignment.
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_CREATE_RES;
            set
            {
                this.__pbn__PayloadType = value;
            }
        }

        /// <summary>
        /// Required, so it is always written; an instance whose status is never assigned reports
        /// internal error.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "status")]
        public ProtoHubCloudOperationStatus Status { get; set; } = ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_INTERNAL_ERROR;

        [ProtoMember(3, Name = "message")]
        [DefaultValue("")]
        public string Message
        {
            get => this.__pbn__Message ?? "";
            set => this.__pbn__Message = value;
        }

        [ProtoMember(4, Name = "newVersion")]
        public long NewVersion
        {
            // Absent and an explicit 0 both read as 0 here; only ShouldSerializeNewVersion tells
            // them apart.
            get => this.__pbn__NewVersion.GetValueOrDefault();
            set => this.__pbn__NewVersion = value;
        }

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Message is logged as "" when unset, because the getter substitutes it.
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

        public void ResetNewVersion() => this.__pbn__NewVersion = new long?();
    }
}
