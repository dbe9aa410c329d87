/*
 * Defines the protobuf-net contract for the reply to a remove call: a required status plus an
 * optional message and new version. Nullable backing fields let the ShouldSerialize and Reset
 * pairs keep unset values off the wire, and the getters substitute "" and 0. The payload type
 * reads as HUB_CLOUD_REMOVE_RES when absent.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoHubCloudRemoveRes : IExtensible, IHasPayloadType, ICIdCloudProtoResponseObject, ILoggableProtoObject
    {
        /// <summary>
        /// Retains unrecognised wire fields for round-tripping.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;
        private string __pbn__Message;
        private long? __pbn__NewVersion;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_REMOVE_RES)]
        public ProtoHubCloudPayloadType PayloadType
        {
            // A default that is not stored: the field is written only if the setter ran or it
            // arrived on the wire.
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_REMOVE_RES;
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
            // Unset returns "" while ShouldSerializeMessage stays false. Assigning "" explicitly
            // makes it serialize.
            get => this.__pbn__Message ?? "";
            set => this.__pbn__Message = value;
        }

        [ProtoMember(4, Name = "newVersion")]
        public long NewVersion
        {
            // An absent version reads as 0; use ShouldSerializeNewVersion to tell whether one was
            // actually sent.
            get => this.__pbn__NewVersion.GetValueOrDefault();
            set => this.__pbn__NewVersion = value;
        }

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs NewVersion first, then Status and Message, the same order as the other
            // responses.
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
        /// Clears the version back to absent, so it is omitted from the next serialization.
        /// </summary>
        public void ResetNewVersion() => this.__pbn__NewVersion = new long?();
    }
}
