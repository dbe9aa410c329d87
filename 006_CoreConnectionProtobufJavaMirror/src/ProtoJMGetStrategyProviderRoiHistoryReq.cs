/*
 * Defines the request message whose payload type defaults to
 * JM_GET_STRATEGY_PROVIDER_ROI_HISTORY_REQ. It carries a strategy provider id, a required start
 * timestamp and an optional end timestamp. The required values are plain auto-properties that
 * protobuf-net always writes. The payload type and end timestamp use nullable backing fields, so
 * their ShouldSerialize methods tell protobuf-net whether the field was ever assigned. The Reset
 * methods clear them back to unset. Log reports the window and the id to a log builder.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetStrategyProviderRoiHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null means the end of the window was not supplied.
        /// </summary>
        private long? __pbn__ToTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_ROI_HISTORY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, the getter yields this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_ROI_HISTORY_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Here the start time uses tag 3 and the end time tag 4. Clients must use the same
        /// numbers.
        /// </summary>
        [ProtoMember(3, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(4, Name = @"toTimestamp", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(7258118400000L)]
        public long ToTimestamp
        {
            // When no end time was set, the getter returns 7258118400000. This fallback is never
            // serialized, because ShouldSerializeToTimestamp stays false.
            get => __pbn__ToTimestamp ?? 7258118400000L;
            set => __pbn__ToTimestamp = value;
        }

        /// <summary>
        /// Assigning any value, even 7258118400000, makes this return true, so the value is then
        /// sent.
        /// </summary>
        public bool ShouldSerializeToTimestamp()
        {
            return __pbn__ToTimestamp != null;
        }

        /// <summary>
        /// Makes the end time unset again, so it is omitted on the next serialization.
        /// </summary>
        public void ResetToTimestamp()
        {
            __pbn__ToTimestamp = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // The end time is logged with its set flag, so a fallback value can be told from a
            // supplied one.
            builder.TimestampProperty(FromTimestamp, "FromTimestamp")
                .Property(StrategyProviderId, "StrategyProviderId")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp");
        }

        /// <summary>
        /// A checked cast, so an out-of-range enum value throws OverflowException instead of
        /// wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
