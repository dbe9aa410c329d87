/*
 * Protobuf-net request message that carries one required symbol id and a payload type. The payload
 * type reads as PROTO_GET_FIRST_TICKBAR_TIMESTAMP_REQ unless it is set otherwise. Its nullable
 * backing field lets the serializer tell an explicit payload type from an absent one. Log reports
 * the symbol id, then the payload type together with its presence flag.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetFirstTickbarTimestampReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the payload type was never set or was reset. The getter then supplies the
        /// request's own type, so a read never yields a missing value.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_FIRST_TICKBAR_TIMESTAMP_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_FIRST_TICKBAR_TIMESTAMP_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }
        /// <summary>
        /// Explicit interface member, so code holding IHasPayloadType gets the enum as a plain
        /// uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(SymbolId, nameof(SymbolId))
            .Property(PayloadType, ShouldSerializePayloadType(), nameof(PayloadType));
    }
}
