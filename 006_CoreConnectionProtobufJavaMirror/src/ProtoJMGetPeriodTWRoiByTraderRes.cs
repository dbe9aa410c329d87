/*
 * Defines the response to the period time-weighted ROI request, carrying the result as a required
 * 64-bit integer in protobuf-net field 2 next to the payload type in field 1. Logging writes only
 * that value.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetPeriodTWRoiByTraderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_GET_PERIOD_TW_ROI_BY_TRADER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_PERIOD_TW_ROI_BY_TRADER_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// default on the nullable field is null, which clears presence.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = default;
        /// <summary>
        /// Required means protobuf-net writes this field even when it holds 0, so a zero result
        /// still reaches the other side.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"traderTimeWeightedRoi")]
        public long TraderTimeWeightedRoi { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderTimeWeightedRoi, nameof(TraderTimeWeightedRoi));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
