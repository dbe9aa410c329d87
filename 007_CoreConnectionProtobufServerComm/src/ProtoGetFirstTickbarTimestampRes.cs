/*
 * Protobuf-net response message that returns a single optional timestamp, tagged with a payload
 * type that defaults to PROTO_GET_FIRST_TICKBAR_TIMESTAMP_RES. Each optional field keeps a
 * nullable backing value. Its ShouldSerialize method and Log can therefore separate a field that
 * was sent from one that only reads as its default.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetFirstTickbarTimestampRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_FIRST_TICKBAR_TIMESTAMP_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_FIRST_TICKBAR_TIMESTAMP_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// A reply without field 2 reads Timestamp as 0, the same as a reply that sent 0. Only
        /// ShouldSerializeTimestamp tells them apart: false in the first case, true in the second.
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

        /// <summary>
        /// Explicit interface member: code holding the message as IHasPayloadType gets the enum as
        /// a plain uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Timestamp, ShouldSerializeTimestamp(), nameof(Timestamp))
            .Property(PayloadType, ShouldSerializePayloadType(), nameof(PayloadType));
    }
}
