/*
 * Returns per-trader data points for time-weighted ROI as a repeated nested message in field 2,
 * next to the payload type in field 1. Each ProtoDataForTWRoi entry has a required trader id and
 * timestamp, plus optional equity, balance and ROI figures. Each optional figure is stored in a
 * nullable backing field, so protobuf-net writes only the ones that were set. Logging runs from
 * the outer list into each entry's own Log, where unset optional values are reported as absent
 * rather than as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoGetDataForTWRoiRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Unknown fields read from the wire are kept here so a reserialized message still carries
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_DATA_FOR_TWROI_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_DATA_FOR_TWROI_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Logs Data as a list; each entry implements ILoggableProtoObject with its own Log
            // below.
            builder.ListProperty(Data, nameof(Data));
        }

        /// <summary>
        /// Checked cast: an enum value outside the uint range throws OverflowException instead of
        /// producing a wrapped number.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Get-only and created with the instance, so Data is never null. protobuf-net adds decoded
        /// entries to this list, and callers fill it with Add rather than replacing it. An empty
        /// list writes no field 2 entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"data")]
        public List<ProtoDataForTWRoi> Data { get; } = new global::System.Collections.Generic.List<ProtoDataForTWRoi>();

        /// <summary>
        /// One data point for one trader at one timestamp; amounts are longs, and MoneyDigits
        /// travels beside them with no scaling done in this class.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class ProtoDataForTWRoi : global::ProtoBuf.IExtensible, ILoggableProtoObject
        {
            private global::ProtoBuf.IExtension __pbn__extensionData;
            private long? __pbn__UsdVolume;
            private long? __pbn__Equity;
            private long? __pbn__MaxEquity;
            private long? __pbn__MinEquity;
            private long? __pbn__TimeWeightedRoi;
            private long? __pbn__PeriodEquity;
            private long? __pbn__Balance;
            /// <summary>
            /// MoneyDigits is the only uint field; every other optional value here is a long.
            /// </summary>
            private uint? __pbn__MoneyDigits;
            private long? __pbn__EquityBasedRoiInUsd;

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

            /// <summary>
            /// Required, with no backing field or presence tracking: TraderId and Timestamp are
            /// always written, even when 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"traderId")]
            public long TraderId { get; set; }

            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"timestamp")]
            public long Timestamp { get; set; }

            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"usdVolume")]
            [global::System.Obsolete()]
            public long UsdVolume
            {
                // Unset reads as 0, so a caller cannot tell a missing volume from a zero one
                // without ShouldSerializeUsdVolume.
                get { return __pbn__UsdVolume ?? default(long); }
                set { __pbn__UsdVolume = value; }
            }
            public bool ShouldSerializeUsdVolume() => __pbn__UsdVolume != null;
            public void ResetUsdVolume() => __pbn__UsdVolume = null;

            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"equity")]
            public long Equity
            {
                get { return __pbn__Equity ?? default(long); }
                set { __pbn__Equity = value; }
            }
            public bool ShouldSerializeEquity() => __pbn__Equity != null;
            public void ResetEquity() => __pbn__Equity = null;

            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxEquity")]
            public long MaxEquity
            {
                get { return __pbn__MaxEquity ?? default(long); }
                set { __pbn__MaxEquity = value; }
            }
            public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
            public void ResetMaxEquity() => __pbn__MaxEquity = null;

            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"minEquity")]
            public long MinEquity
            {
                get { return __pbn__MinEquity ?? default(long); }
                set { __pbn__MinEquity = value; }
            }
            public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
            public void ResetMinEquity() => __pbn__MinEquity = null;

            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"timeWeightedRoi")]
            public long TimeWeightedRoi
            {
                // Falls back to 0 when unset; check ShouldSerializeTimeWeightedRoi before treating
                // 0 as a real ROI.
                get { return __pbn__TimeWeightedRoi ?? default(long); }
                set { __pbn__TimeWeightedRoi = value; }
            }
            public bool ShouldSerializeTimeWeightedRoi() => __pbn__TimeWeightedRoi != null;
            public void ResetTimeWeightedRoi() => __pbn__TimeWeightedRoi = null;

            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"periodEquity")]
            [global::System.Obsolete()]
            public long PeriodEquity
            {
                get { return __pbn__PeriodEquity ?? default(long); }
                set { __pbn__PeriodEquity = value; }
            }
            public bool ShouldSerializePeriodEquity() => __pbn__PeriodEquity != null;
            public void ResetPeriodEquity() => __pbn__PeriodEquity = null;

            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"balance")]
            public long Balance
            {
                get { return __pbn__Balance ?? default(long); }
                set { __pbn__Balance = value; }
            }
            public bool ShouldSerializeBalance() => __pbn__Balance != null;
            public void ResetBalance() => __pbn__Balance = null;

            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"moneyDigits")]
            public uint MoneyDigits
            {
                get { return __pbn__MoneyDigits ?? default(uint); }
                set { __pbn__MoneyDigits = value; }
            }
            public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
            public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

            /// <summary>
            /// Tags 1 to 11 are all taken in this message, so a new field needs 12 or higher.
            /// </summary>
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"equityBasedRoiInUsd")]
            public long EquityBasedRoiInUsd
            {
                get { return __pbn__EquityBasedRoiInUsd ?? default(long); }
                set { __pbn__EquityBasedRoiInUsd = value; }
            }
            public bool ShouldSerializeEquityBasedRoiInUsd() => __pbn__EquityBasedRoiInUsd != null;
            public void ResetEquityBasedRoiInUsd() => __pbn__EquityBasedRoiInUsd = null;

            public void Log(IProtoLogBuilder builder)
            {
                // Balance alone goes through SecureProperty instead of Property, and Timestamp
                // through TimestampProperty. Optional values pass their ShouldSerialize result,
                // while the required TraderId and Timestamp are passed without a presence flag.
                builder.SecureProperty(Balance, ShouldSerializeBalance(), nameof(Balance))
                    .Property(Equity, ShouldSerializeEquity(), nameof(Equity))
                    .Property(EquityBasedRoiInUsd, ShouldSerializeEquityBasedRoiInUsd(), nameof(EquityBasedRoiInUsd))
                    .Property(MaxEquity, ShouldSerializeMaxEquity(), nameof(MaxEquity))
                    .Property(MinEquity, ShouldSerializeMinEquity(), nameof(MinEquity))
                    .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                    .Property(PeriodEquity, ShouldSerializePeriodEquity(), nameof(PeriodEquity))
                    .TimestampProperty(Timestamp, nameof(Timestamp))
                    .Property(TimeWeightedRoi, ShouldSerializeTimeWeightedRoi(), nameof(TimeWeightedRoi))
                    .Property(TraderId, nameof(TraderId))
                    .Property(UsdVolume, ShouldSerializeUsdVolume(), nameof(UsdVolume));
            }
        }
    }
}
