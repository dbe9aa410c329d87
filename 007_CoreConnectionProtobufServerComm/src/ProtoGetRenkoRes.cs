/*
 * Protobuf-net response message for renko data. It holds an optional start price and start
 * timestamp, a repeated list of ProtoRenkoBid entries, an optional next price, an optional error
 * code and a required HasMore flag. The payload type defaults to PROTO_GET_RENKO_RES. Optional
 * fields keep nullable backing values, so ShouldSerialize and Log know which ones were set. Log
 * passes the list through ListProperty and the start timestamp through TimestampProperty.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;
    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetRenkoRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_RENKO_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RENKO_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Reads as 0 when absent; check ShouldSerializeStartPrice before treating 0 as a received
        /// price.
        /// </summary>
        private ulong? __pbn__StartPrice;
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"startPrice")]
        public ulong StartPrice
        {
            get => __pbn__StartPrice ?? default(ulong);
            set => __pbn__StartPrice = value;
        }
        public bool ShouldSerializeStartPrice() => __pbn__StartPrice != null;
        public void ResetStartPrice() => __pbn__StartPrice = null;

        /// <summary>
        /// Optional like StartPrice: an unset value reads 0, is not written, and is logged through
        /// TimestampProperty with a false presence flag.
        /// </summary>
        private ulong? __pbn__StartTimestamp;
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"startTimestamp")]
        public ulong StartTimestamp
        {
            get => __pbn__StartTimestamp ?? default(ulong);
            set => __pbn__StartTimestamp = value;
        }
        public bool ShouldSerializeStartTimestamp() => __pbn__StartTimestamp != null;
        public void ResetStartTimestamp() => __pbn__StartTimestamp = null;

        /// <summary>
        /// Get-only and created with the object, so it is never null. Fill it with Add rather than
        /// assignment, which is also how protobuf-net populates it when reading. An empty list
        /// writes no field 4.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"renkobid")]
        public global::System.Collections.Generic.List<ProtoRenkoBid> Renkobid { get; } = new global::System.Collections.Generic.List<ProtoRenkoBid>();
        /// <summary>
        /// Unset reads as 0 and is not sent; any assignment, 0 included, marks it present until
        /// ResetNextRenkoBidPrice.
        /// </summary>
        private ulong? __pbn__NextRenkoBidPrice;
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"nextRenkoBidPrice")]
        public ulong NextRenkoBidPrice
        {
            get => __pbn__NextRenkoBidPrice ?? default(ulong);
            set => __pbn__NextRenkoBidPrice = value;
        }
        public bool ShouldSerializeNextRenkoBidPrice() => __pbn__NextRenkoBidPrice != null;
        public void ResetNextRenkoBidPrice() => __pbn__NextRenkoBidPrice = null;

        /// <summary>
        /// A reference-type field tracked the same way: null means unset and reads as an empty
        /// string. Assigning an empty string marks it present and writes it, while assigning null
        /// has the same effect as ResetErrorCode.
        /// </summary>
        private string __pbn__ErrorCode;
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"errorCode")]
        public string ErrorCode
        {
            get => __pbn__ErrorCode ?? "";
            set => __pbn__ErrorCode = value;
        }
        public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
        public void ResetErrorCode() => __pbn__ErrorCode = null;

        /// <summary>
        /// Required, so it is written even when false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        public void Log(IProtoLogBuilder builder) => builder
            .Property(ErrorCode, ShouldSerializeErrorCode(), nameof(ErrorCode))
            .Property(HasMore, nameof(HasMore))
            .Property(NextRenkoBidPrice, ShouldSerializeNextRenkoBidPrice(), nameof(NextRenkoBidPrice))
            .ListProperty<ProtoRenkoBid>(Renkobid, nameof(Renkobid))
            .Property(StartPrice, ShouldSerializeStartPrice(), nameof(StartPrice))
            .TimestampProperty(StartTimestamp, ShouldSerializeStartTimestamp(), nameof(StartTimestamp));

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
