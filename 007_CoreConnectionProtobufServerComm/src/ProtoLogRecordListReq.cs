/*
 * Defines a protobuf-net request for log records between two required timestamps, tagged with a
 * payload type that defaults to its own request constant. Log passes both bounds to the builder in
 * field order.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoLogRecordListReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        /// <summary>
        /// Hands protobuf-net a lazily created store for fields this class does not declare, so
        /// unknown fields survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LOG_RECORD_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_LOG_RECORD_LIST_REQ;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        /// <summary>
        /// After this call the field is omitted on write and the getter falls back to the default
        /// constant.
        /// </summary>
        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Required fields 2 and 3 are always written, including a value of 0.
        /// </summary>
        [ProtoMember(2, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <inheritdoc />
        public void Log(IProtoLogBuilder protoLogger)
        {
            _ = protoLogger.Property(this.FromTimestamp, nameof(this.FromTimestamp))
                .Property(this.ToTimestamp, nameof(this.ToTimestamp));
        }
    }
}
