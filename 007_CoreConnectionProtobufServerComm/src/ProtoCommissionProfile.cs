/*
 * Holds a commission profile as a protobuf-net message so it can be written to and read from the
 * wire, and reports its contents to a log builder. Required fields are plain auto-properties that
 * protobuf-net always writes. Each optional field sits in a nullable backing field behind a
 * non-nullable property, with a ShouldSerialize method that decides whether protobuf-net writes it
 * and a Reset method that clears it back to absent. Fields the class does not declare are kept in
 * the extension object when read, and Log reports every field, passing presence flags for the
 * optional ones.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCommissionProfile : IExtensible, Connection.Protobuf.Common.ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"commissionProfileId", IsRequired = true)]
        public long CommissionProfileId { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Description reads as "" when unset or set to null, but only a non-null value counts as
        /// present: assigning "" makes ShouldSerializeDescription return true and writes an empty
        /// string, while assigning null writes nothing.
        /// </summary>
        [ProtoMember(3, Name = @"description"), DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
        private string __pbn__Description;

        /// <summary>
        /// Tag 5 is declared ahead of tag 4; protobuf-net matches fields by their numbers, not by
        /// where they appear in the class. Because the field is required and starts as
        /// USD_PER_MILLION_USD, a new instance sends that type unless the caller changes it.
        /// </summary>
        [ProtoMember(5, Name = @"commissionType", IsRequired = true)]
        public ProtoCommissionType CommissionType { get; set; } = ProtoCommissionType.USD_PER_MILLION_USD;

        /// <summary>
        /// Marked Obsolete, so any use gets a compiler warning, yet it is still written whenever
        /// its backing value is non-null and still appears in Log. Unset reads as 0, so telling 0
        /// from absent needs ShouldSerializeTradingCommissionRate.
        /// </summary>
        [ProtoMember(4, Name = @"tradingCommissionRate"), System.Obsolete]
        public long TradingCommissionRate
        {
            get => __pbn__TradingCommissionRate.GetValueOrDefault();
            set => __pbn__TradingCommissionRate = value;
        }
        public bool ShouldSerializeTradingCommissionRate() => __pbn__TradingCommissionRate != null;
        /// <summary>
        /// Reset returns the field to absent rather than to zero, so the next serialization omits
        /// tag 4.
        /// </summary>
        public void ResetTradingCommissionRate() => __pbn__TradingCommissionRate = null;
        private long? __pbn__TradingCommissionRate;

        [ProtoMember(6, Name = @"minCommission"), System.Obsolete]
        public long MinCommission
        {
            get => __pbn__MinCommission.GetValueOrDefault();
            set => __pbn__MinCommission = value;
        }
        public bool ShouldSerializeMinCommission() => __pbn__MinCommission != null;
        public void ResetMinCommission() => __pbn__MinCommission = null;
        private long? __pbn__MinCommission;

        /// <summary>
        /// Required with a CURRENCY initializer, so it is always written and a fresh instance
        /// reports CURRENCY.
        /// </summary>
        [ProtoMember(7, Name = @"minCommissionType", IsRequired = true)]
        public ProtoMinCommissionType MinCommissionType { get; set; } = ProtoMinCommissionType.CURRENCY;

        [ProtoMember(8, Name = @"minCommissionAssetId", IsRequired = true)]
        public long MinCommissionAssetId { get; set; }

        /// <summary>
        /// Unset reads as 0 and is not written, while an explicit 0 fills the backing field and is
        /// written.
        /// </summary>
        [ProtoMember(9, Name = @"preciseTradingCommissionRate")]
        public long PreciseTradingCommissionRate
        {
            get => __pbn__PreciseTradingCommissionRate.GetValueOrDefault();
            set => __pbn__PreciseTradingCommissionRate = value;
        }
        public bool ShouldSerializePreciseTradingCommissionRate() => __pbn__PreciseTradingCommissionRate != null;
        public void ResetPreciseTradingCommissionRate() => __pbn__PreciseTradingCommissionRate = null;
        private long? __pbn__PreciseTradingCommissionRate;

        [ProtoMember(10, Name = @"preciseMinCommission")]
        public long PreciseMinCommission
        {
            get => __pbn__PreciseMinCommission.GetValueOrDefault();
            set => __pbn__PreciseMinCommission = value;
        }
        public bool ShouldSerializePreciseMinCommission() => __pbn__PreciseMinCommission != null;
        public void ResetPreciseMinCommission() => __pbn__PreciseMinCommission = null;
        private long? __pbn__PreciseMinCommission;

        /// <summary>
        /// Reads false when unset; only an explicit assignment, even of false, marks it present so
        /// it gets written.
        /// </summary>
        [ProtoMember(11, Name = @"avoidMinCommissionOnStopOut"), DefaultValue(false)]
        public bool AvoidMinCommissionOnStopOut
        {
            get => __pbn__AvoidMinCommissionOnStopOut.GetValueOrDefault();
            set => __pbn__AvoidMinCommissionOnStopOut = value;
        }
        public bool ShouldSerializeAvoidMinCommissionOnStopOut() => __pbn__AvoidMinCommissionOnStopOut != null;
        public void ResetAvoidMinCommissionOnStopOut() => __pbn__AvoidMinCommissionOnStopOut = null;
        private bool? __pbn__AvoidMinCommissionOnStopOut;

        [ProtoMember(12, Name = @"utcLastUpdateTimestamp", IsRequired = false)]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// Unlike the other numeric fields here this one is an int, so its backing field is int?
        /// and it cannot carry values beyond the int range.
        /// </summary>
        [ProtoMember(13, Name = @"pnlConversionFeeRate", IsRequired = false)]
        public int PnlConversionFeeRate
        {
            get => __pbn__PnlConversionFeeRate.GetValueOrDefault();
            set => __pbn__PnlConversionFeeRate = value;
        }
        public bool ShouldSerializePnlConversionFeeRate() => __pbn__PnlConversionFeeRate != null;
        public void ResetPnlConversionFeeRate() => __pbn__PnlConversionFeeRate = null;
        private int? __pbn__PnlConversionFeeRate;

        /// <summary>
        /// Holds data for field numbers this class does not declare; it is created through
        /// GetExtensionObject only when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required fields are passed by value and name only, while each optional field also passes
        /// its ShouldSerialize result so the builder can tell unset from a default value; the
        /// timestamp goes through TimestampProperty. Calls run in alphabetical order, not tag
        /// order.
        /// </summary>
        public void Log(Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(AvoidMinCommissionOnStopOut, ShouldSerializeAvoidMinCommissionOnStopOut(), nameof(AvoidMinCommissionOnStopOut))
                .Property(CommissionProfileId, nameof(CommissionProfileId))
                .Property(CommissionType, nameof(CommissionType))
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(MinCommission, ShouldSerializeMinCommission(), nameof(MinCommission))
                .Property(MinCommissionAssetId, nameof(MinCommissionAssetId))
                .Property(MinCommissionType, nameof(MinCommissionType))
                .Property(Name, nameof(Name))
                .Property(PnlConversionFeeRate, ShouldSerializePnlConversionFeeRate(), nameof(PnlConversionFeeRate))
                .Property(PreciseMinCommission, ShouldSerializePreciseMinCommission(), nameof(PreciseMinCommission))
                .Property(PreciseTradingCommissionRate, ShouldSerializePreciseTradingCommissionRate(), nameof(PreciseTradingCommissionRate))
                .Property(TradingCommissionRate, ShouldSerializeTradingCommissionRate(), nameof(TradingCommissionRate))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
