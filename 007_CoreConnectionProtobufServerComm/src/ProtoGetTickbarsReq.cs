/*
 * Protobuf-net request message for the tickbars of one symbol. Symbol id and period are required,
 * while from timestamp, to timestamp and count are optional, each with its own presence flag. The
 * payload type defaults to PROTO_GET_TICKBARS_REQ. Log lists the fields in name order, passes
 * presence flags for the optional ones and logs the timestamps through plain Property.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetTickbarsReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKBARS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKBARS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Initialized to T2, so a new request asks for T2 until Period is assigned. Being
        /// required, it is written every time, T2 included.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"period", IsRequired = true)]
        public ProtoTickbarPeriod Period { get; set; } = ProtoTickbarPeriod.T2;

        /// <summary>
        /// Unset, it reads as 0 and is not sent. Setting FromTimestamp = 0 is different:
        /// ShouldSerializeFromTimestamp turns true and field 4 carries 0.
        /// </summary>
        private long? __pbn__FromTimestamp;
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"fromTimestamp")]
        public long FromTimestamp
        {
            get => __pbn__FromTimestamp ?? default(long);
            set => __pbn__FromTimestamp = value;
        }
        public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
        public void ResetFromTimestamp() => __pbn__FromTimestamp = null;

        /// <summary>
        /// Tracked separately from FromTimestamp, so a request may carry either bound, both or
        /// neither.
        /// </summary>
        private long? __pbn__ToTimestamp;
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"toTimestamp")]
        public long ToTimestamp
        {
            get => __pbn__ToTimestamp ?? default(long);
            set => __pbn__ToTimestamp = value;
        }
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;

        /// <summary>
        /// An unset Count and a sent 0 both read as 0; only ShouldSerializeCount separates them.
        /// </summary>
        private uint? __pbn__Count;
        [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"count")]
        public uint Count
        {
            get => __pbn__Count ?? default(uint);
            set => __pbn__Count = value;
        }
        public bool ShouldSerializeCount() => __pbn__Count != null;
        public void ResetCount() => __pbn__Count = null;

        /// <summary>
        /// Explicit interface member exposing the payload enum as a uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Count, ShouldSerializeCount(), nameof(Count))
            .Property(FromTimestamp, ShouldSerializeFromTimestamp(), nameof(FromTimestamp))
            .Property(Period, nameof(Period))
            .Property(SymbolId, nameof(SymbolId))
            .Property(ToTimestamp, ShouldSerializeToTimestamp(), nameof(ToTimestamp));
    }
}
