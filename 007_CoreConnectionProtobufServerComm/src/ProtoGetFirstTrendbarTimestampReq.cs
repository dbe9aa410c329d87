/*
 * Protobuf-net request message naming a symbol and a bar size, with a payload type that defaults
 * to PROTO_GET_FIRST_TRENDBAR_TIMESTAMP_REQ. The bar size can travel in two fields: Period (field
 * 3, marked obsolete) and Timeframe (field 4). Each is written only once it has been set, and the
 * class does not keep the two in step. Log covers both of them and the symbol id, but not the
 * payload type.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;



    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetFirstTrendbarTimestampReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_FIRST_TRENDBAR_TIMESTAMP_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_FIRST_TRENDBAR_TIMESTAMP_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Unset, Period reads as M1 and is not written. Setting it to M1 explicitly still makes
        /// ShouldSerializePeriod true, so field 3 goes out.
        /// </summary>
        private ProtoTrendbarPeriod? __pbn__Period;
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"period")]
        [global::System.ComponentModel.DefaultValue(ProtoTrendbarPeriod.M1)]
    [global::System.ObsoleteAttribute]
        public ProtoTrendbarPeriod Period
        {
            get => __pbn__Period ?? ProtoTrendbarPeriod.M1;
            set => __pbn__Period = value;
        }
        public bool ShouldSerializePeriod() => __pbn__Period != null;
        public void ResetPeriod() => __pbn__Period = null;

        /// <summary>
        /// Independent of Period: setting Timeframe leaves Period untouched. A reader sees M_1 here
        /// whenever field 4 was absent, whatever Period holds.
        /// </summary>
        private ProtoTimeframe? __pbn__Timeframe;
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"timeframe")]
        [global::System.ComponentModel.DefaultValue(ProtoTimeframe.M_1)]
        public ProtoTimeframe Timeframe
        {
            get => __pbn__Timeframe ?? ProtoTimeframe.M_1;
            set => __pbn__Timeframe = value;
        }
        public bool ShouldSerializeTimeframe() => __pbn__Timeframe != null;
        public void ResetTimeframe() => __pbn__Timeframe = null;

        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder) => builder
            .Property(Period, ShouldSerializePeriod(), nameof(Period))
            .Property(SymbolId, nameof(SymbolId))
            .Property(Timeframe, ShouldSerializeTimeframe(), nameof(Timeframe));

        uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
