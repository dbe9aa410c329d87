/*
 * Protobuf-net response message returning tickbars. It echoes the required symbol id and period,
 * and carries a repeated list of ProtoTickbar items and a required HasMore flag. The payload type
 * defaults to PROTO_GET_TICKBARS_RES and is the only field with presence tracking. Log records
 * HasMore, Period, SymbolId and the list (through ListProperty), and leaves out the payload type.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using global::ProtoBuf;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;

    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoGetTickbarsRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
          private global::ProtoBuf.IExtension __pbn__extensionData;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKBARS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKBARS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so it is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// A new instance holds T2 until it is assigned. Being required, it is written on every
        /// serialization.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"period", IsRequired = true)]
        public ProtoTickbarPeriod Period { get; set; } = ProtoTickbarPeriod.T2;

        /// <summary>
        /// Get-only list created with the object: add items rather than replacing it. Zero items
        /// means no field 4 is written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"tickbar")]
        public List<ProtoTickbar> Tickbar { get; } = new List<ProtoTickbar>();

        /// <summary>
        /// Required, so a false value is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(HasMore, nameof(HasMore))
            .Property(Period, nameof(Period))
            .Property(SymbolId, nameof(SymbolId))
            .ListProperty<ProtoTickbar>(Tickbar, nameof(Tickbar));
    }
}
