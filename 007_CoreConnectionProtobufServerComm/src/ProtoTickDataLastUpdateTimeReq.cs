/*
 * Protobuf-net request message with a single required symbol id and a payload type that defaults
 * to PROTO_GET_TICK_DATA_LAST_UPDATE_TIMESTAMP_REQ. Only SymbolId reaches Log. The payload type is
 * serialized when explicitly set but is never logged.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoTickDataLastUpdateTimeReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null until assigned; the getter then yields the request's own type. The IHasPayloadType
        /// view casts that enum to uint.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICK_DATA_LAST_UPDATE_TIMESTAMP_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICK_DATA_LAST_UPDATE_TIMESTAMP_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so it is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        public void Log(IProtoLogBuilder builder) => builder
            .Property(SymbolId, nameof(SymbolId));

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
