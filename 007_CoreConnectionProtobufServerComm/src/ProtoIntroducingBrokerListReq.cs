/*
 * Defines a protobuf-net request message for introducing brokers between two timestamps. A
 * nullable backing field lets it tell an unset payload type from an explicit one, while the getter
 * still reports its own request constant. Log feeds both bounds to a log builder.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoIntroducingBrokerListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        /// <summary>
        /// Null until set or read from the wire; ShouldSerializePayloadType writes field 1 only
        /// when this holds a value.
        /// </summary>
        private ProtoCSPayloadType? payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_LIST_REQ;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <inheritdoc />
        public void Log(IProtoLogBuilder builder)
        {
            _ = builder.TimestampProperty(this.FromTimestamp, nameof(this.FromTimestamp))
                .TimestampProperty(this.ToTimestamp, nameof(this.ToTimestamp));
        }
    }
}
