/*
 * Holds the response whose payload type defaults to JM_GET_PROVIDER_FINANCIAL_HISTORY_RES. It has
 * two lists of history entries and an optional all-time ROI. The lists are get-only and created
 * with the object, so callers fill them with Add and cannot replace them. The optional payload
 * type and AllTimeRoi keep nullable backing fields, so their ShouldSerialize methods report
 * whether a value was assigned. Log sends the ROI, with its set flag, and both lists to the
 * builder.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetProviderFinancialHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Keeps undeclared wire fields so they are written back out on re-encode.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__AllTimeRoi;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_PROVIDER_FINANCIAL_HISTORY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // When field 1 is unset, the getter reports this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_PROVIDER_FINANCIAL_HISTORY_RES;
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

        /// <summary>
        /// Although marked Obsolete, this list is still mapped to tag 2, still serialized and still
        /// logged alongside the tag 3 list.
        /// </summary>
        [ProtoMember(2, Name = @"financialHistory")]
        [global::System.Obsolete]
        public List<ProtoJMTraderFinancialHistory> FinancialHistory { get; } = new List<ProtoJMTraderFinancialHistory>();

        /// <summary>
        /// Holds a different element type from the tag 2 list, so the two lists are filled
        /// independently.
        /// </summary>
        [ProtoMember(3, Name = @"financialHistoryCommissionAdjusted")]
        public List<ProtoJMProviderFinancialHistory> FinancialHistoryCommissionAdjusted { get; } = new List<ProtoJMProviderFinancialHistory>();

        [ProtoMember(4, Name = @"allTimeRoi", IsRequired = false)]
        public long AllTimeRoi
        {
            // When unset, the getter reads as 0. A stored 0 looks the same here and differs only
            // through ShouldSerializeAllTimeRoi.
            get => __pbn__AllTimeRoi ?? default;
            set => __pbn__AllTimeRoi = value;
        }

        /// <summary>
        /// After any assignment, including 0, this returns true and tag 4 is written.
        /// </summary>
        public bool ShouldSerializeAllTimeRoi()
        {
            return __pbn__AllTimeRoi != null;
        }

        public void ResetAllTimeRoi()
        {
            __pbn__AllTimeRoi = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // The set flag lets the log tell an actual 0 ROI from an absent one.
            builder.Property(AllTimeRoi, ShouldSerializeAllTimeRoi(), "AllTimeRoi")
                .ListProperty(FinancialHistory, "FinancialHistory")
                .ListProperty(FinancialHistoryCommissionAdjusted, "FinancialHistoryCommissionAdjusted");
        }

        /// <summary>
        /// The checked cast throws OverflowException for an enum value outside the uint range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
