/*
 * Protobuf-net response message carrying one optional timestamp, with a payload type that defaults
 * to PROTO_GET_TICK_DATA_LAST_UPDATE_TIMESTAMP_RES. Log passes Timestamp through TimestampProperty
 * together with its presence flag. The logger therefore learns whether the value was present, not
 * just that it reads 0.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoTickDataLastUpdateTimeRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICK_DATA_LAST_UPDATE_TIMESTAMP_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICK_DATA_LAST_UPDATE_TIMESTAMP_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// An absent field 2 reads as 0. ShouldSerializeTimestamp stays false until a value is set,
        /// and ResetTimestamp returns it to that state.
        /// </summary>
        private long? __pbn__Timestamp;
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"timestamp")]
        public long Timestamp
        {
            get => __pbn__Timestamp ?? default(long);
            set => __pbn__Timestamp = value;
        }
        public bool ShouldSerializeTimestamp() => __pbn__Timestamp != null;
        public void ResetTimestamp() => __pbn__Timestamp = null;

        public void Log(IProtoLogBuilder builder) => builder
            .TimestampProperty(Timestamp, ShouldSerializeTimestamp(), nameof(Timestamp));

        /// <summary>
        /// Explicit interface member giving the enum as a uint, so code holding IHasPayloadType
        /// needs no knowledge of ProtoCSPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
