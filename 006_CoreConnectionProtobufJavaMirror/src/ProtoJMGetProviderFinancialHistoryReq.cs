/*
 * Defines the request message whose payload type defaults to
 * JM_GET_PROVIDER_FINANCIAL_HISTORY_REQ. It carries a strategy provider id and a time window. The
 * required members are plain auto-properties. The optional payload type and end timestamp sit in
 * nullable backing fields, so the class can tell "never set" apart from "set to the default".
 * protobuf-net calls the ShouldSerialize methods by naming convention and writes an optional field
 * only when it was set. The Reset methods make a field unset again.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetProviderFinancialHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields that this contract does not declare, so they survive a decode followed
        /// by a re-encode.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__ToTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_PROVIDER_FINANCIAL_HISTORY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // When field 1 was never set, the getter falls back to this message's own payload
            // type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_PROVIDER_FINANCIAL_HISTORY_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Returns true after any assignment, even one equal to the default, so that value is then
        /// written to the wire.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// IsRequired makes protobuf-net write these members even when they are zero. Tags 2, 4 and
        /// 5 are the wire identity and must stay as they are.
        /// </summary>
        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = @"toTimestamp", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(7258118400000L)]
        public long ToTimestamp
        {
            // When unset, the getter returns 7258118400000 and ShouldSerializeToTimestamp stays
            // false, so this fallback is never sent.
            get => __pbn__ToTimestamp ?? 7258118400000L;
            set => __pbn__ToTimestamp = value;
        }

        public bool ShouldSerializeToTimestamp()
        {
            return __pbn__ToTimestamp != null;
        }

        public void ResetToTimestamp()
        {
            __pbn__ToTimestamp = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // Passes the set flag so the log can tell an explicit end time from the fallback.
            // PayloadType is not logged.
            builder.TimestampProperty(FromTimestamp, "FromTimestamp")
                .Property(StrategyProviderId, "StrategyProviderId")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp");
        }

        /// <summary>
        /// The checked conversion throws OverflowException, rather than wrapping, if the enum value
        /// lies outside the uint range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
