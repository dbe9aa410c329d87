/*
 * Holds the response whose payload type defaults to JM_GET_TRADER_FINANCIAL_HISTORY_RES. It has a
 * list of history entries and an optional all-time ROI. The list is get-only and created with the
 * object, so entries are added, never assigned. AllTimeRoi and the payload type use nullable
 * backing fields, so ShouldSerialize reports whether each was assigned. Log includes the ROI's set
 * flag, so a missing value is not mistaken for 0.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetTraderFinancialHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null means tag 3 was neither received nor assigned.
        /// </summary>
        private long? __pbn__AllTimeRoi;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_FINANCIAL_HISTORY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, the getter falls back to this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_FINANCIAL_HISTORY_RES;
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
        /// Tag 2 here uses the same element type as the obsolete tag 2 list in the provider
        /// response.
        /// </summary>
        [ProtoMember(2, Name = @"financialHistory")]
        public List<ProtoJMTraderFinancialHistory> FinancialHistory { get; } = new List<ProtoJMTraderFinancialHistory>();

        [ProtoMember(3, Name = @"allTimeRoi", IsRequired = false)]
        public long AllTimeRoi
        {
            // When unset, the getter reads as 0. ShouldSerializeAllTimeRoi is the only way to tell
            // this from a stored 0.
            get => __pbn__AllTimeRoi ?? default;
            set => __pbn__AllTimeRoi = value;
        }

        /// <summary>
        /// Any assignment, including 0, makes this true, so tag 3 is written.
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
            // Logs the ROI with its set flag, followed by the list.
            builder.Property(AllTimeRoi, ShouldSerializeAllTimeRoi(), "AllTimeRoi")
                .ListProperty(FinancialHistory, "FinancialHistory");
        }

        /// <summary>
        /// Throws OverflowException, rather than wrapping, for an enum value outside the uint
        /// range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
