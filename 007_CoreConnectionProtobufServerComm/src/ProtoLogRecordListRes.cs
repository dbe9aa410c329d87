/*
 * Defines the protobuf-net reply carrying a page of log records, a required more-remaining flag
 * and a payload type that reports its own response constant when unset. Log chains the flag and
 * then the record list onto the builder.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoLogRecordListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LOG_RECORD_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_LOG_RECORD_LIST_RES;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Repeated field 2; protobuf-net appends each incoming record to this pre-created list
        /// instead of replacing it.
        /// </summary>
        [ProtoMember(2, Name = "logRecord")]
        public List<ProtoLogRecord> LogRecord { get; } = new List<ProtoLogRecord>();

        /// <summary>
        /// Required, so false is still written and a reader can tell it from a missing field.
        /// </summary>
        [ProtoMember(3, Name = "hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        /// <inheritdoc />
        public void Log(IProtoLogBuilder builder)
        {
            _ = builder.Property(this.HasMore, nameof(this.HasMore))
                .ListProperty(this.LogRecord, nameof(this.LogRecord));
        }
    }
}
