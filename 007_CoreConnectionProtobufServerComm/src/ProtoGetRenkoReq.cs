/*
 * Protobuf-net request message for renko data. A symbol, a brick height and an end timestamp are
 * required, while a count and a start timestamp are optional. The payload type defaults to
 * PROTO_GET_RENKO_REQ. Log writes the fields in name order and sends both timestamps through
 * TimestampProperty, the optional one together with its presence flag.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetRenkoReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_RENKO_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RENKO_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The three required fields have no presence tracking; protobuf-net writes them on every
        /// serialization, zero values included.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"symbolId", IsRequired = true)]
        public ulong SymbolId { get; set; }

        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"height", IsRequired = true)]
        public uint Height { get; set; }

        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"toTimestamp", IsRequired = true)]
        public ulong ToTimestamp { get; set; }

        /// <summary>
        /// On a fresh instance Count reads 0 and field 5 is skipped. After Count = 0,
        /// ShouldSerializeCount is true and a 0 is written, so a receiver can tell an absent count
        /// from a count of zero.
        /// </summary>
        private uint? __pbn__Count;
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"count")]
        public uint Count
        {
            get => __pbn__Count ?? default(uint);
            set => __pbn__Count = value;
        }
        public bool ShouldSerializeCount() => __pbn__Count != null;
        public void ResetCount() => __pbn__Count = null;

        /// <summary>
        /// Same pattern as Count: FromTimestamp is sent only after it has been assigned, and
        /// ResetFromTimestamp drops it again.
        /// </summary>
        private ulong? __pbn__FromTimestamp;
        [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"fromTimestamp")]
        public ulong FromTimestamp
        {
            get => __pbn__FromTimestamp ?? default(ulong);
            set => __pbn__FromTimestamp = value;
        }
        public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
        public void ResetFromTimestamp() => __pbn__FromTimestamp = null;

        public void Log(IProtoLogBuilder builder) => builder
            .Property(Count, ShouldSerializeCount(), nameof(Count))
            .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), nameof(FromTimestamp))
            .Property(Height, nameof(Height))
            .Property(SymbolId, nameof(SymbolId))
            .TimestampProperty(ToTimestamp, nameof(ToTimestamp));

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
