/*
 * Asks to set a trader's rebate rate, with the trader id in field 2 and the rate in field 3, both
 * required. They follow a payload type that defaults to this request's own value.
 * ProtoUpdateRebateRateRes carries no fields beyond its payload type, and
 * ProtoRebateRateUpdatedEvent carries the same pair of fields as this request.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoUpdateRebateRateReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_REBATE_RATE_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Reading falls back to the request type, while ShouldSerializePayloadType stays false
            // until a value is assigned. Field 1 is therefore written only after an explicit set.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_REBATE_RATE_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"rebateRate")]
        public int RebateRate { get; set; }

        /// <summary>
        /// Checked cast: an enum value outside the uint range throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(TraderId, nameof(TraderId))
                .Property(RebateRate, nameof(RebateRate));
        }
    }
}
