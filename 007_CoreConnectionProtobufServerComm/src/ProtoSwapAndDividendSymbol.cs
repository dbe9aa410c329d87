/*
 * Holds swap and dividend settings for one symbol as a protobuf-net message with one required
 * symbol id and eleven optional fields. Each optional field stores a nullable value. Its getter
 * falls back to a default (zero, false, MONDAY or PIPS), its ShouldSerialize method tells
 * protobuf-net and the log builder whether a value was set, and its Reset method clears it. Log
 * writes all twelve members alphabetically by name and passes the presence flag for each optional
 * one.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSwapAndDividendSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The only required member; every other field here may be absent from the wire.
        /// </summary>
        [ProtoMember(1, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }
        /// <summary>
        /// Example: on a new instance this reads MONDAY and ShouldSerializeSwapRollover3Days is
        /// false, so field 2 is not written. After it is set to MONDAY, the backing field holds
        /// MONDAY, the flag turns true, and field 2 is written even though it equals the fallback.
        /// DefaultValue names the same fallback that the getter uses.
        /// </summary>
        [ProtoMember(2, Name = @"swapRollover3Days")]
        [DefaultValue(ProtoDayOfWeek.MONDAY)]
        public ProtoDayOfWeek SwapRollover3Days
        {
            get => __pbn__SwapRollover3Days ?? ProtoDayOfWeek.MONDAY;
            set => __pbn__SwapRollover3Days = value;
        }
        /// <summary>
        /// Presence test that protobuf-net finds by naming convention and that Log passes to the
        /// builder; it stays true after any assignment until ResetSwapRollover3Days.
        /// </summary>
        public bool ShouldSerializeSwapRollover3Days() => __pbn__SwapRollover3Days != null;
        public void ResetSwapRollover3Days() => __pbn__SwapRollover3Days = null;
        private ProtoDayOfWeek? __pbn__SwapRollover3Days;

        /// <summary>
        /// A missing swap reads as 0.0, the same as an explicit 0.0; only ShouldSerializeSwapLong
        /// tells them apart, and SwapShort works the same way.
        /// </summary>
        [ProtoMember(3, Name = @"swapLong")]
        public double SwapLong
        {
            get => __pbn__SwapLong.GetValueOrDefault();
            set => __pbn__SwapLong = value;
        }
        public bool ShouldSerializeSwapLong() => __pbn__SwapLong != null;
        public void ResetSwapLong() => __pbn__SwapLong = null;
        private double? __pbn__SwapLong;

        [ProtoMember(4, Name = @"swapShort")]
        public double SwapShort
        {
            get => __pbn__SwapShort.GetValueOrDefault();
            set => __pbn__SwapShort = value;
        }
        public bool ShouldSerializeSwapShort() => __pbn__SwapShort != null;
        public void ResetSwapShort() => __pbn__SwapShort = null;
        private double? __pbn__SwapShort;

        /// <summary>
        /// Falls back to PIPS when unset, so a reader of this property cannot see whether the
        /// sender chose PIPS or left the field out; ShouldSerializeSwapCalculationType answers
        /// that.
        /// </summary>
        [ProtoMember(5, Name = @"swapCalculationType")]
        [DefaultValue(ProtoSwapCalculationType.PIPS)]
        public ProtoSwapCalculationType SwapCalculationType
        {
            get => __pbn__SwapCalculationType ?? ProtoSwapCalculationType.PIPS;
            set => __pbn__SwapCalculationType = value;
        }
        public bool ShouldSerializeSwapCalculationType() => __pbn__SwapCalculationType != null;
        public void ResetSwapCalculationType() => __pbn__SwapCalculationType = null;
        private ProtoSwapCalculationType? __pbn__SwapCalculationType;

        /// <summary>
        /// Stored as a long, unlike the double swap values; unset reads as 0, and DividendsShort
        /// follows the same pattern.
        /// </summary>
        [ProtoMember(6, Name = @"dividendsLong")]
        public long DividendsLong
        {
            get => __pbn__DividendsLong.GetValueOrDefault();
            set => __pbn__DividendsLong = value;
        }
        public bool ShouldSerializeDividendsLong() => __pbn__DividendsLong != null;
        public void ResetDividendsLong() => __pbn__DividendsLong = null;
        private long? __pbn__DividendsLong;

        [ProtoMember(7, Name = @"dividendsShort")]
        public long DividendsShort
        {
            get => __pbn__DividendsShort.GetValueOrDefault();
            set => __pbn__DividendsShort = value;
        }
        public bool ShouldSerializeDividendsShort() => __pbn__DividendsShort != null;
        public void ResetDividendsShort() => __pbn__DividendsShort = null;
        private long? __pbn__DividendsShort;

        /// <summary>
        /// Optional long that reads 0 when absent; like every optional member here, it is written
        /// only while its backing field is non-null.
        /// </summary>
        [ProtoMember(8, Name = @"dividendTime")]
        public long DividendTime
        {
            get => __pbn__DividendTime.GetValueOrDefault();
            set => __pbn__DividendTime = value;
        }
        public bool ShouldSerializeDividendTime() => __pbn__DividendTime != null;
        public void ResetDividendTime() => __pbn__DividendTime = null;
        private long? __pbn__DividendTime;

        /// <summary>
        /// SwapTime, SwapPeriod and SkipSWAPPeriods share this optional int pattern: each reads 0
        /// when absent and becomes present once assigned, even if the value assigned is 0.
        /// </summary>
        [ProtoMember(9, Name = @"swapTime")]
        public int SwapTime
        {
            get => __pbn__SwapTime.GetValueOrDefault();
            set => __pbn__SwapTime = value;
        }
        public bool ShouldSerializeSwapTime() => __pbn__SwapTime != null;
        public void ResetSwapTime() => __pbn__SwapTime = null;
        private int? __pbn__SwapTime;

        [ProtoMember(10, Name = @"swapPeriod")]
        public int SwapPeriod
        {
            get => __pbn__SwapPeriod.GetValueOrDefault();
            set => __pbn__SwapPeriod = value;
        }
        public bool ShouldSerializeSwapPeriod() => __pbn__SwapPeriod != null;
        public void ResetSwapPeriod() => __pbn__SwapPeriod = null;
        private int? __pbn__SwapPeriod;

        [ProtoMember(11, Name = @"skipSWAPPeriods")]
        public int SkipSWAPPeriods
        {
            get => __pbn__SkipSWAPPeriods.GetValueOrDefault();
            set => __pbn__SkipSWAPPeriods = value;
        }
        public bool ShouldSerializeSkipSWAPPeriods() => __pbn__SkipSWAPPeriods != null;
        public void ResetSkipSWAPPeriods() => __pbn__SkipSWAPPeriods = null;
        private int? __pbn__SkipSWAPPeriods;

        /// <summary>
        /// A bool? backing field lets false be sent explicitly; unset also reads as false, and
        /// ShouldSerializeChargeSwapAtWeekends distinguishes the two cases.
        /// </summary>
        [ProtoMember(12, Name = @"chargeSwapAtWeekends")]
        public bool ChargeSwapAtWeekends
        {
            get => __pbn__ChargeSwapAtWeekends.GetValueOrDefault();
            set => __pbn__ChargeSwapAtWeekends = value;
        }
        public bool ShouldSerializeChargeSwapAtWeekends() => __pbn__ChargeSwapAtWeekends != null;
        public void ResetChargeSwapAtWeekends() => __pbn__ChargeSwapAtWeekends = null;
        private bool? __pbn__ChargeSwapAtWeekends;

        /// <summary>
        /// Each optional member is passed with its getter value and its ShouldSerialize result, so
        /// an absent field reaches the builder as its fallback value plus a false flag; SymbolId is
        /// required and goes without a flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(
                    ChargeSwapAtWeekends,
                    ShouldSerializeChargeSwapAtWeekends(),
                    nameof(ChargeSwapAtWeekends))
                .Property(
                    DividendsLong,
                    ShouldSerializeDividendsLong(),
                    nameof(DividendsLong))
                .Property(
                    DividendsShort,
                    ShouldSerializeDividendsShort(),
                    nameof(DividendsShort))
                .Property(
                    DividendTime,
                    ShouldSerializeDividendTime(),
                    nameof(DividendTime))
                .Property(
                    SkipSWAPPeriods,
                    ShouldSerializeSkipSWAPPeriods(),
                    nameof(SkipSWAPPeriods))
                .Property(
                    SwapCalculationType,
                    ShouldSerializeSwapCalculationType(),
                    nameof(SwapCalculationType))
                .Property(
                    SwapLong,
                    ShouldSerializeSwapLong(),
                    nameof(SwapLong))
                .Property(
                    SwapPeriod,
                    ShouldSerializeSwapPeriod(),
                    nameof(SwapPeriod))
                .Property(
                    SwapRollover3Days,
                    ShouldSerializeSwapRollover3Days(),
                    nameof(SwapRollover3Days))
                .Property(
                    SwapShort,
                    ShouldSerializeSwapShort(),
                    nameof(SwapShort))
                .Property(
                    SwapTime,
                    ShouldSerializeSwapTime(),
                    nameof(SwapTime))
                .Property(
                    SymbolId,
                    nameof(SymbolId));
        }
    }
}
