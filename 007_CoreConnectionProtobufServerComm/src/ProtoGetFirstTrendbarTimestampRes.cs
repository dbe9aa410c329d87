/*
 * Protobuf-net response message holding the timestamp answer for the first-trendbar request, with
 * a payload type that defaults to PROTO_GET_FIRST_TRENDBAR_TIMESTAMP_RES. Both fields are
 * optional. Nullable backing values record whether each was set or received, and Log passes that
 * flag along with each value.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetFirstTrendbarTimestampRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
          /// <summary>
          /// Holds fields that this contract does not declare, so protobuf-net can keep them across
          /// a round trip. GetExtensionObject creates it on demand when createIfMissing is true.
          /// </summary>
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_FIRST_TRENDBAR_TIMESTAMP_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_FIRST_TRENDBAR_TIMESTAMP_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// ResetTimestamp returns the message to the state of a reply with no field 2: Timestamp
        /// reads 0 and is no longer written.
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

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Timestamp, ShouldSerializeTimestamp(), nameof(Timestamp))
            .Property(PayloadType, ShouldSerializePayloadType(), nameof(PayloadType));
    }
}
