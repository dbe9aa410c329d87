/*
 * Announces that a trader's rebate rate changed, carrying the trader id in field 2 and the new
 * rate in field 3, after the payload type. Both fields are required, so they are written even when
 * 0, and neither has a presence flag. It has the same two fields and tags as
 * ProtoUpdateRebateRateReq and differs in its payload type.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoRebateRateUpdatedEvent : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_REBATE_RATE_UPDATED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_REBATE_RATE_UPDATED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        /// <summary>
        /// RebateRate is a 32-bit int, unlike the long TraderId, and is passed through as given.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"rebateRate")]
        public int RebateRate { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // Logs the rate before the trader id, the reverse of ProtoUpdateRebateRateReq.
            builder.Property(RebateRate, nameof(RebateRate))
                .Property(TraderId, nameof(TraderId));
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
