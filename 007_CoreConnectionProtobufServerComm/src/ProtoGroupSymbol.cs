/*
 * Holds one symbol's settings within a group as a protobuf-net message, with two required fields
 * and many optional ones, most of them marked obsolete. Each optional field keeps its value in a
 * private nullable backing field, where null means absent. Its ShouldSerialize method tells the
 * serializer whether the field is present, and its Reset method makes it absent again. Getters
 * hide absence by returning a fallback value. Log passes every property to an IProtoLogBuilder,
 * adding the presence flag for each optional one, so a log can tell an unset field from one set to
 * its fallback.
 */
using Core.Connection.Protobuf.Common;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

    /// <summary>
    /// The ProtoMember tags identify fields on the wire, not the property names or their order in
    /// the class. A tag in use must keep its number and must not be given to a new member. Tags
    /// here run from 1 to 47 with gaps.
    /// </summary>
    [ProtoContract]
    public class ProtoGroupSymbol : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields met while deserialising that match no member here, so they can be written
        /// back out on serialisation. It starts null and is only created through
        /// GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through an
        /// IExtensible reference. Passing the field by ref lets the protobuf-net helper create the
        /// extension object and store it here when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Tag 1 is required. It is a plain auto-property with no nullable backing field and no
        /// ShouldSerialize method, so it has no absent state; it is always written, as 0 if never
        /// assigned.
        /// </summary>
        [ProtoMember(1, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Tag 2 is required and works like SymbolId. False is a real value that is written, not a
        /// sign that the field was left out.
        /// </summary>
        [ProtoMember(2, Name = @"enabled", IsRequired = true)]
        public bool Enabled { get; set; }

        /// <summary>
        /// This is the first optional field, and its pattern repeats for every optional member
        /// below. The getter turns a null backing value into 0. Any assignment, even of 0, makes
        /// the field present. Example: a new object reads 0 with
        /// ShouldSerializeTradingCommissionRate false. After TradingCommissionRate = 0 it reads 0
        /// with true. After ResetTradingCommissionRate it is back to 0 with false.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"tradingCommissionRate")]
        [global::System.ObsoleteAttribute]
        public long TradingCommissionRate
        {
            get => __pbn__TradingCommissionRate.GetValueOrDefault();
            set => __pbn__TradingCommissionRate = value;
        }
        /// <summary>
        /// protobuf-net calls the ShouldSerialize method of a member to decide whether to write it.
        /// So presence decides the output, not whether the value differs from zero.
        /// </summary>
        public bool ShouldSerializeTradingCommissionRate() => __pbn__TradingCommissionRate != null;
        public void ResetTradingCommissionRate() => __pbn__TradingCommissionRate = null;
        /// <summary>
        /// Null means the field was neither read from input nor assigned. This nullable is the only
        /// record of whether tag 3 is present.
        /// </summary>
        private long? __pbn__TradingCommissionRate;

        [ProtoMember(4, IsRequired = false, Name = @"swapRollover3Days")]
        [global::System.ComponentModel.DefaultValue(ProtoDayOfWeek.NONE)]
        [global::System.ObsoleteAttribute]
        public ProtoDayOfWeek SwapRollover3Days
        {
            // When unset, GetValueOrDefault returns the enum's zero member, not a named fallback
            // like the getters that use the ?? operator.
            get => __pbn__SwapRollover3Days.GetValueOrDefault();
            set => __pbn__SwapRollover3Days = value;
        }
        public bool ShouldSerializeSwapRollover3Days() => __pbn__SwapRollover3Days != null;
        public void ResetSwapRollover3Days() => __pbn__SwapRollover3Days = null;
        /// <summary>
        /// A nullable enum accepts any ProtoDayOfWeek value, including an integer cast to the enum
        /// that matches no named member, and stores it as present.
        /// </summary>
        private ProtoDayOfWeek? __pbn__SwapRollover3Days;

        [ProtoMember(5, IsRequired = false, Name = @"swapLong")]
        [global::System.ObsoleteAttribute]
        public double SwapLong
        {
            // A double backing field stores NaN, infinities and negative values exactly as given.
            // No setter in this class checks a range.
            get => __pbn__SwapLong.GetValueOrDefault();
            set => __pbn__SwapLong = value;
        }
        public bool ShouldSerializeSwapLong() => __pbn__SwapLong != null;
        public void ResetSwapLong() => __pbn__SwapLong = null;
        private double? __pbn__SwapLong;

        [ProtoMember(6, IsRequired = false, Name = @"swapShort")]
        [global::System.ObsoleteAttribute]
        public double SwapShort
        {
            // SwapShort is independent of SwapLong. Setting one leaves the other's presence
            // unchanged.
            get => __pbn__SwapShort.GetValueOrDefault();
            set => __pbn__SwapShort = value;
        }
        public bool ShouldSerializeSwapShort() => __pbn__SwapShort != null;
        public void ResetSwapShort() => __pbn__SwapShort = null;
        private double? __pbn__SwapShort;

        /// <summary>
        /// MinVolume, MaxVolume and StepVolume are separate fields. Nothing here keeps MinVolume at
        /// or below MaxVolume or ties either to StepVolume, and any one of them may be present
        /// while the others are absent.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"minVolume")]
        [global::System.ObsoleteAttribute]
        public long MinVolume
        {
            get => __pbn__MinVolume.GetValueOrDefault();
            set => __pbn__MinVolume = value;
        }
        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;
        private long? __pbn__MinVolume;

        [ProtoMember(9, IsRequired = false, Name = @"maxVolume")]
        [global::System.ObsoleteAttribute]
        public long MaxVolume
        {
            // An unset MaxVolume reads as 0, the same as an explicit 0. Only
            // ShouldSerializeMaxVolume tells the two apart.
            get => __pbn__MaxVolume.GetValueOrDefault();
            set => __pbn__MaxVolume = value;
        }
        public bool ShouldSerializeMaxVolume() => __pbn__MaxVolume != null;
        public void ResetMaxVolume() => __pbn__MaxVolume = null;
        private long? __pbn__MaxVolume;

        [ProtoMember(10, IsRequired = false, Name = @"tolerance")]
        [global::System.ObsoleteAttribute]
        public int Tolerance
        {
            // The int backing field allows negative values, which are stored and written like any
            // other value.
            get => __pbn__Tolerance.GetValueOrDefault();
            set => __pbn__Tolerance = value;
        }
        public bool ShouldSerializeTolerance() => __pbn__Tolerance != null;
        public void ResetTolerance() => __pbn__Tolerance = null;
        private int? __pbn__Tolerance;

        /// <summary>
        /// MinStake, MaxStake and StepStake follow the same rules as the volume fields: each has
        /// its own presence, and no order between them is enforced.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"minStake")]
        [global::System.ObsoleteAttribute]
        public long MinStake
        {
            get => __pbn__MinStake.GetValueOrDefault();
            set => __pbn__MinStake = value;
        }
        public bool ShouldSerializeMinStake() => __pbn__MinStake != null;
        public void ResetMinStake() => __pbn__MinStake = null;
        private long? __pbn__MinStake;

        [ProtoMember(12, IsRequired = false, Name = @"maxStake")]
        [global::System.ObsoleteAttribute]
        public long MaxStake
        {
            get => __pbn__MaxStake.GetValueOrDefault();
            set => __pbn__MaxStake = value;
        }
        public bool ShouldSerializeMaxStake() => __pbn__MaxStake != null;
        public void ResetMaxStake() => __pbn__MaxStake = null;
        private long? __pbn__MaxStake;

        [ProtoMember(15, IsRequired = false, Name = @"gslCharge")]
        [global::System.ObsoleteAttribute]
        public long GslCharge
        {
            // GslCharge is not linked to GslDistance, GslScheduleId or GslExecutionPolicy in this
            // class. Each one is set, reset and written on its own.
            get => __pbn__GslCharge.GetValueOrDefault();
            set => __pbn__GslCharge = value;
        }
        public bool ShouldSerializeGslCharge() => __pbn__GslCharge != null;
        public void ResetGslCharge() => __pbn__GslCharge = null;
        private long? __pbn__GslCharge;

        /// <summary>
        /// The backing field is a uint, so the value cannot be negative. The unset getter returns
        /// 0, which only ShouldSerializeSlDistance can tell apart from an explicit 0.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = @"slDistance")]
        [global::System.ObsoleteAttribute]
        public uint SlDistance
        {
            get => __pbn__SlDistance.GetValueOrDefault();
            set => __pbn__SlDistance = value;
        }
        public bool ShouldSerializeSlDistance() => __pbn__SlDistance != null;
        public void ResetSlDistance() => __pbn__SlDistance = null;
        private uint? __pbn__SlDistance;

        /// <summary>
        /// TpDistance and GslDistance below repeat the uint pattern of SlDistance.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"tpDistance")]
        [global::System.ObsoleteAttribute]
        public uint TpDistance
        {
            get => __pbn__TpDistance.GetValueOrDefault();
            set => __pbn__TpDistance = value;
        }
        public bool ShouldSerializeTpDistance() => __pbn__TpDistance != null;
        public void ResetTpDistance() => __pbn__TpDistance = null;
        private uint? __pbn__TpDistance;

        [ProtoMember(18, IsRequired = false, Name = @"gslDistance")]
        [global::System.ObsoleteAttribute]
        public uint GslDistance
        {
            get => __pbn__GslDistance.GetValueOrDefault();
            set => __pbn__GslDistance = value;
        }
        public bool ShouldSerializeGslDistance() => __pbn__GslDistance != null;
        public void ResetGslDistance() => __pbn__GslDistance = null;
        private uint? __pbn__GslDistance;

        /// <summary>
        /// Unlike the numeric fields, an unset CommissionType does not read as the enum's zero
        /// member. Instead the getter returns USD_PER_MILLION_USD, the member also named in the
        /// DefaultValue attribute.
        /// </summary>
        [ProtoMember(19, IsRequired = false, Name = @"commissionType")]
        [global::System.ComponentModel.DefaultValue(ProtoCommissionType.USD_PER_MILLION_USD)]
        [global::System.ObsoleteAttribute]
        public ProtoCommissionType CommissionType
        {
            // The ?? operator supplies the fallback only while the backing field is null. A stored
            // value, even one equal to the fallback, is returned as it is and still counts as
            // present. So reading an unset object never makes it present.
            get => __pbn__CommissionType ?? ProtoCommissionType.USD_PER_MILLION_USD;
            set => __pbn__CommissionType = value;
        }
        public bool ShouldSerializeCommissionType() => __pbn__CommissionType != null;
        public void ResetCommissionType() => __pbn__CommissionType = null;
        private ProtoCommissionType? __pbn__CommissionType;

        [ProtoMember(20, IsRequired = false, Name = @"minCommission")]
        [global::System.ObsoleteAttribute]
        public long MinCommission
        {
            get => __pbn__MinCommission.GetValueOrDefault();
            set => __pbn__MinCommission = value;
        }
        public bool ShouldSerializeMinCommission() => __pbn__MinCommission != null;
        public void ResetMinCommission() => __pbn__MinCommission = null;
        private long? __pbn__MinCommission;

        /// <summary>
        /// This field also uses the ?? fallback. An unset MinCommissionType reads as CURRENCY while
        /// ShouldSerializeMinCommissionType stays false.
        /// </summary>
        [ProtoMember(21, IsRequired = false, Name = @"minCommissionType")]
        [global::System.ComponentModel.DefaultValue(ProtoMinCommissionType.CURRENCY)]
        [global::System.ObsoleteAttribute]
        public ProtoMinCommissionType MinCommissionType
        {
            get => __pbn__MinCommissionType ?? ProtoMinCommissionType.CURRENCY;
            set => __pbn__MinCommissionType = value;
        }
        public bool ShouldSerializeMinCommissionType() => __pbn__MinCommissionType != null;
        public void ResetMinCommissionType() => __pbn__MinCommissionType = null;
        private ProtoMinCommissionType? __pbn__MinCommissionType;

        /// <summary>
        /// The backing field is a reference type. Assigning null through the setter does the same
        /// as ResetMinCommissionAsset: the field becomes absent and the getter returns USD again.
        /// Any non-null string makes it present.
        /// </summary>
        [ProtoMember(22, IsRequired = false, Name = @"minCommissionAsset")]
        [global::System.ComponentModel.DefaultValue("USD")]
        [global::System.ObsoleteAttribute]
        public string MinCommissionAsset
        {
            get => __pbn__MinCommissionAsset ?? "USD";
            set => __pbn__MinCommissionAsset = value;
        }
        public bool ShouldSerializeMinCommissionAsset() => __pbn__MinCommissionAsset != null;
        public void ResetMinCommissionAsset() => __pbn__MinCommissionAsset = null;
        private string __pbn__MinCommissionAsset;

        /// <summary>
        /// MinCommissionAssetId is separate from MinCommissionAsset, and nothing here keeps the two
        /// in step. Either can be present without the other.
        /// </summary>
        [ProtoMember(23, IsRequired = false, Name = @"minCommissionAssetId")]
        [global::System.ObsoleteAttribute]
        public long MinCommissionAssetId
        {
            get => __pbn__MinCommissionAssetId.GetValueOrDefault();
            set => __pbn__MinCommissionAssetId = value;
        }
        public bool ShouldSerializeMinCommissionAssetId() => __pbn__MinCommissionAssetId != null;
        public void ResetMinCommissionAssetId() => __pbn__MinCommissionAssetId = null;
        private long? __pbn__MinCommissionAssetId;

        [ProtoMember(24, IsRequired = false, Name = @"stepVolume")]
        [global::System.ObsoleteAttribute]
        public long StepVolume
        {
            get => __pbn__StepVolume.GetValueOrDefault();
            set => __pbn__StepVolume = value;
        }
        public bool ShouldSerializeStepVolume() => __pbn__StepVolume != null;
        public void ResetStepVolume() => __pbn__StepVolume = null;
        private long? __pbn__StepVolume;

        /// <summary>
        /// A step of 0 is stored and written like any other value. Whether the field is present
        /// depends only on its nullable backing field.
        /// </summary>
        [ProtoMember(25, IsRequired = false, Name = @"stepStake")]
        [global::System.ObsoleteAttribute]
        public long StepStake
        {
            get => __pbn__StepStake.GetValueOrDefault();
            set => __pbn__StepStake = value;
        }
        public bool ShouldSerializeStepStake() => __pbn__StepStake != null;
        public void ResetStepStake() => __pbn__StepStake = null;
        private long? __pbn__StepStake;

        [ProtoMember(26, IsRequired = false, Name = @"rolloverCommission")]
        [global::System.ObsoleteAttribute]
        public long RolloverCommission
        {
            get => __pbn__RolloverCommission.GetValueOrDefault();
            set => __pbn__RolloverCommission = value;
        }
        public bool ShouldSerializeRolloverCommission() => __pbn__RolloverCommission != null;
        public void ResetRolloverCommission() => __pbn__RolloverCommission = null;
        private long? __pbn__RolloverCommission;

        /// <summary>
        /// The int backing field allows negative day counts. No setter in this class checks them.
        /// </summary>
        [ProtoMember(27, IsRequired = false, Name = @"skipRolloverDays")]
        [global::System.ObsoleteAttribute]
        public int SkipRolloverDays
        {
            get => __pbn__SkipRolloverDays.GetValueOrDefault();
            set => __pbn__SkipRolloverDays = value;
        }
        public bool ShouldSerializeSkipRolloverDays() => __pbn__SkipRolloverDays != null;
        public void ResetSkipRolloverDays() => __pbn__SkipRolloverDays = null;
        private int? __pbn__SkipRolloverDays;

        /// <summary>
        /// The backing field is a ulong, the widest unsigned type in this class. Values above
        /// long.MaxValue fit here but would overflow or wrap if cast to long unchecked.
        /// </summary>
        [ProtoMember(28, IsRequired = false, Name = @"maxExposure")]
        [global::System.ObsoleteAttribute]
        public ulong MaxExposure
        {
            get => __pbn__MaxExposure.GetValueOrDefault();
            set => __pbn__MaxExposure = value;
        }
        public bool ShouldSerializeMaxExposure() => __pbn__MaxExposure != null;
        public void ResetMaxExposure() => __pbn__MaxExposure = null;
        private ulong? __pbn__MaxExposure;

        /// <summary>
        /// No order between MinBookBDelay and MaxBookBDelay is enforced. Each keeps its own
        /// presence.
        /// </summary>
        [ProtoMember(29, IsRequired = false, Name = @"minBookBDelay")]
        [global::System.ObsoleteAttribute]
        public uint MinBookBDelay
        {
            get => __pbn__MinBookBDelay.GetValueOrDefault();
            set => __pbn__MinBookBDelay = value;
        }
        public bool ShouldSerializeMinBookBDelay() => __pbn__MinBookBDelay != null;
        public void ResetMinBookBDelay() => __pbn__MinBookBDelay = null;
        private uint? __pbn__MinBookBDelay;

        /// <summary>
        /// The blank line after the attributes changes nothing; both attributes still apply to
        /// MaxBookBDelay.
        /// </summary>
        [ProtoMember(30, IsRequired = false, Name = @"maxBookBDelay")]
        [global::System.ObsoleteAttribute]

        public uint MaxBookBDelay
        {
            get => __pbn__MaxBookBDelay.GetValueOrDefault();
            set => __pbn__MaxBookBDelay = value;
        }
        public bool ShouldSerializeMaxBookBDelay() => __pbn__MaxBookBDelay != null;
        public void ResetMaxBookBDelay() => __pbn__MaxBookBDelay = null;
        private uint? __pbn__MaxBookBDelay;

        /// <summary>
        /// LeverageId is not marked obsolete, and neither are GslScheduleId and the profile id
        /// fields from tag 42 onwards. An unset id reads as 0, so code that treats 0 as a real id
        /// needs ShouldSerializeLeverageId to tell the two apart.
        /// </summary>
        [ProtoMember(32, IsRequired = false, Name = @"leverageId")]
        public ulong LeverageId
        {
            get => __pbn__LeverageId.GetValueOrDefault();
            set => __pbn__LeverageId = value;
        }
        public bool ShouldSerializeLeverageId() => __pbn__LeverageId != null;
        public void ResetLeverageId() => __pbn__LeverageId = null;
        private ulong? __pbn__LeverageId;

        [ProtoMember(33, IsRequired = false, Name = @"dividendsLong")]
        [global::System.ObsoleteAttribute]
        public long DividendsLong
        {
            get => __pbn__DividendsLong.GetValueOrDefault();
            set => __pbn__DividendsLong = value;
        }
        public bool ShouldSerializeDividendsLong() => __pbn__DividendsLong != null;
        public void ResetDividendsLong() => __pbn__DividendsLong = null;
        private long? __pbn__DividendsLong;

        /// <summary>
        /// DividendsShort is separate from DividendsLong, and each one's presence is tracked in its
        /// own nullable backing field.
        /// </summary>
        [ProtoMember(34, IsRequired = false, Name = @"dividendsShort")]
        [global::System.ObsoleteAttribute]
        public long DividendsShort
        {
            get => __pbn__DividendsShort.GetValueOrDefault();
            set => __pbn__DividendsShort = value;
        }
        public bool ShouldSerializeDividendsShort() => __pbn__DividendsShort != null;
        public void ResetDividendsShort() => __pbn__DividendsShort = null;
        private long? __pbn__DividendsShort;

        [ProtoMember(35, IsRequired = false, Name = @"gslScheduleId")]
        public ulong GslScheduleId
        {
            get => __pbn__GslScheduleId.GetValueOrDefault();
            set => __pbn__GslScheduleId = value;
        }
        public bool ShouldSerializeGslScheduleId() => __pbn__GslScheduleId != null;
        public void ResetGslScheduleId() => __pbn__GslScheduleId = null;
        private ulong? __pbn__GslScheduleId;

        /// <summary>
        /// An unset BookType falls back to BOOK_A. Log then reports BOOK_A with a false presence
        /// flag, and the field is not written.
        /// </summary>
        [ProtoMember(36, IsRequired = false, Name = @"bookType")]
        [global::System.ComponentModel.DefaultValue(ProtoBookType.BOOK_A)]
        [global::System.ObsoleteAttribute]
        public ProtoBookType BookType
        {
            get => __pbn__BookType ?? ProtoBookType.BOOK_A;
            set => __pbn__BookType = value;
        }
        public bool ShouldSerializeBookType() => __pbn__BookType != null;
        public void ResetBookType() => __pbn__BookType = null;
        private ProtoBookType? __pbn__BookType;

        /// <summary>
        /// Like BookType, an unset DistanceSetIn reads as the named member
        /// SYMBOL_DISTANCE_IN_POINTS through the ?? operator.
        /// </summary>
        [ProtoMember(37, IsRequired = false, Name = @"distanceSetIn")]
        [global::System.ComponentModel.DefaultValue(ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS)]
        [global::System.ObsoleteAttribute]
        public ProtoSymbolDistanceType DistanceSetIn
        {
            get => __pbn__DistanceSetIn ?? ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS;
            set => __pbn__DistanceSetIn = value;
        }
        public bool ShouldSerializeDistanceSetIn() => __pbn__DistanceSetIn != null;
        public void ResetDistanceSetIn() => __pbn__DistanceSetIn = null;
        private ProtoSymbolDistanceType? __pbn__DistanceSetIn;

        [ProtoMember(38, IsRequired = false, Name = @"rolloverChargePeriod")]
        [global::System.ObsoleteAttribute]
        public int RolloverChargePeriod
        {
            get => __pbn__RolloverChargePeriod.GetValueOrDefault();
            set => __pbn__RolloverChargePeriod = value;
        }
        public bool ShouldSerializeRolloverChargePeriod() => __pbn__RolloverChargePeriod != null;
        public void ResetRolloverChargePeriod() => __pbn__RolloverChargePeriod = null;
        private int? __pbn__RolloverChargePeriod;

        /// <summary>
        /// Unlike SwapRollover3Days, whose getter uses GetValueOrDefault, this getter falls back to
        /// MONDAY explicitly. The two day-of-week fields can therefore read differently when both
        /// are unset.
        /// </summary>
        [ProtoMember(39, IsRequired = false, Name = @"rolloverCommission3Days")]
        [global::System.ComponentModel.DefaultValue(ProtoDayOfWeek.MONDAY)]
        [global::System.ObsoleteAttribute]
        public ProtoDayOfWeek RolloverCommission3Days
        {
            get => __pbn__RolloverCommission3Days ?? ProtoDayOfWeek.MONDAY;
            set => __pbn__RolloverCommission3Days = value;
        }
        public bool ShouldSerializeRolloverCommission3Days() => __pbn__RolloverCommission3Days != null;
        public void ResetRolloverCommission3Days() => __pbn__RolloverCommission3Days = null;
        private ProtoDayOfWeek? __pbn__RolloverCommission3Days;

        [ProtoMember(40, IsRequired = false, Name = @"swapCalculationType")]
        [global::System.ComponentModel.DefaultValue(ProtoSwapCalculationType.PIPS)]
        [global::System.ObsoleteAttribute]
        public ProtoSwapCalculationType SwapCalculationType
        {
            // GetValueOrDefault returns the enum's zero member when the field is unset, not a
            // value taken from the attribute above.
            get => __pbn__SwapCalculationType.GetValueOrDefault();
            set => __pbn__SwapCalculationType = value;
        }
        public bool ShouldSerializeSwapCalculationType() => __pbn__SwapCalculationType != null;
        public void ResetSwapCalculationType() => __pbn__SwapCalculationType = null;
        private ProtoSwapCalculationType? __pbn__SwapCalculationType;

        [ProtoMember(41, IsRequired = false, Name = @"gslExecutionPolicy")]
        [global::System.ComponentModel.DefaultValue(ProtoGSLExecutionPolicy.DISABLED)]
        [global::System.ObsoleteAttribute]
        public ProtoGSLExecutionPolicy GslExecutionPolicy
        {
            // This getter also uses GetValueOrDefault, so an unset GslExecutionPolicy reads as the
            // enum's zero member.
            get => __pbn__GslExecutionPolicy.GetValueOrDefault();
            set => __pbn__GslExecutionPolicy = value;
        }
        public bool ShouldSerializeGslExecutionPolicy() => __pbn__GslExecutionPolicy != null;
        public void ResetGslExecutionPolicy() => __pbn__GslExecutionPolicy = null;
        private ProtoGSLExecutionPolicy? __pbn__GslExecutionPolicy;

        /// <summary>
        /// Tags 42 to 47 each hold a long profile id with the same nullable pattern. An id set to 0
        /// is present and written, while an unset one is not, even though both read as 0.
        /// </summary>
        [ProtoMember(42, IsRequired = false, Name = @"commissionProfileId")]
        public long CommissionProfileId
        {
            get => __pbn__CommissionProfileId.GetValueOrDefault();
            set => __pbn__CommissionProfileId = value;
        }
        public bool ShouldSerializeCommissionProfileId() => __pbn__CommissionProfileId != null;
        public void ResetCommissionProfileId() => __pbn__CommissionProfileId = null;
        private long? __pbn__CommissionProfileId;

        [ProtoMember(43, IsRequired = false, Name = @"volumeProfileId")]
        public long VolumeProfileId
        {
            get => __pbn__VolumeProfileId.GetValueOrDefault();
            set => __pbn__VolumeProfileId = value;
        }
        public bool ShouldSerializeVolumeProfileId() => __pbn__VolumeProfileId != null;
        public void ResetVolumeProfileId() => __pbn__VolumeProfileId = null;
        private long? __pbn__VolumeProfileId;

        [ProtoMember(44, IsRequired = false, Name = @"executionProfileId")]
        public long ExecutionProfileId
        {
            get => __pbn__ExecutionProfileId.GetValueOrDefault();
            set => __pbn__ExecutionProfileId = value;
        }
        public bool ShouldSerializeExecutionProfileId() => __pbn__ExecutionProfileId != null;
        public void ResetExecutionProfileId() => __pbn__ExecutionProfileId = null;
        private long? __pbn__ExecutionProfileId;

        [ProtoMember(45, IsRequired = false, Name = @"protectionProfileId")]
        public long ProtectionProfileId
        {
            get => __pbn__ProtectionProfileId.GetValueOrDefault();
            set => __pbn__ProtectionProfileId = value;
        }
        public bool ShouldSerializeProtectionProfileId() => __pbn__ProtectionProfileId != null;
        public void ResetProtectionProfileId() => __pbn__ProtectionProfileId = null;
        private long? __pbn__ProtectionProfileId;

        [ProtoMember(46, IsRequired = false, Name = @"swapFreeProfileId")]
        public long SwapFreeProfileId
        {
            get => __pbn__SwapFreeProfileId.GetValueOrDefault();
            set => __pbn__SwapFreeProfileId = value;
        }
        public bool ShouldSerializeSwapFreeProfileId() => __pbn__SwapFreeProfileId != null;
        public void ResetSwapFreeProfileId() => __pbn__SwapFreeProfileId = null;
        private long? __pbn__SwapFreeProfileId;

        /// <summary>
        /// TradeNotificationProfileId is the highest tag here, 47, so a new member needs a tag that
        /// no member here uses.
        /// </summary>
        [ProtoMember(47, IsRequired = false, Name = @"tradeNotificationProfileId")]
        public long TradeNotificationProfileId
        {
            get => __pbn__TradeNotificationProfileId.GetValueOrDefault();
            set => __pbn__TradeNotificationProfileId = value;
        }
        public bool ShouldSerializeTradeNotificationProfileId() => __pbn__TradeNotificationProfileId != null;
        public void ResetTradeNotificationProfileId() => __pbn__TradeNotificationProfileId = null;
        private long? __pbn__TradeNotificationProfileId;

        /// <summary>
        /// Passes every property to the builder in alphabetical order of property name, not in tag
        /// order. Optional properties go through the overload that also takes the ShouldSerialize
        /// result, so an unset field arrives as its getter's fallback paired with false. SymbolId
        /// and Enabled use the overload without a flag because they have no absent state. The
        /// extension data is not logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // Each Property call is made on the value the previous call returned, forming one
            // chain. Example: a message with only SymbolId 5 and Enabled true set logs BookType
            // BOOK_A with false, CommissionProfileId 0 with false, and so on, with SymbolId 5 and
            // Enabled true among them. A property added to the class must also be added to this
            // chain to appear in logs.
            builder.Property(BookType, ShouldSerializeBookType(), nameof(BookType))
                .Property(CommissionProfileId, ShouldSerializeCommissionProfileId(), nameof(CommissionProfileId))
                .Property(CommissionType, ShouldSerializeCommissionType(), nameof(CommissionType))
                .Property(DistanceSetIn, ShouldSerializeDistanceSetIn(), nameof(DistanceSetIn))
                .Property(DividendsLong, ShouldSerializeDividendsLong(), nameof(DividendsLong))
                .Property(DividendsShort, ShouldSerializeDividendsShort(), nameof(DividendsShort))
                .Property(Enabled, nameof(Enabled))
                .Property(ExecutionProfileId, ShouldSerializeExecutionProfileId(), nameof(ExecutionProfileId))
                .Property(GslCharge, ShouldSerializeGslCharge(), nameof(GslCharge))
                .Property(GslDistance, ShouldSerializeGslDistance(), nameof(GslDistance))
                .Property(GslExecutionPolicy, ShouldSerializeGslExecutionPolicy(), nameof(GslExecutionPolicy))
                .Property(GslScheduleId, ShouldSerializeGslScheduleId(), nameof(GslScheduleId))
                .Property(LeverageId, ShouldSerializeLeverageId(), nameof(LeverageId))
                .Property(MaxBookBDelay, ShouldSerializeMaxBookBDelay(), nameof(MaxBookBDelay))
                .Property(MaxExposure, ShouldSerializeMaxExposure(), nameof(MaxExposure))
                .Property(MaxStake, ShouldSerializeMaxStake(), nameof(MaxStake))
                .Property(MaxVolume, ShouldSerializeMaxVolume(), nameof(MaxVolume))
                .Property(MinBookBDelay, ShouldSerializeMinBookBDelay(), nameof(MinBookBDelay))
                .Property(MinCommission, ShouldSerializeMinCommission(), nameof(MinCommission))
                .Property(MinCommissionAsset, ShouldSerializeMinCommissionAsset(), nameof(MinCommissionAsset))
                .Property(MinCommissionAssetId, ShouldSerializeMinCommissionAssetId(), nameof(MinCommissionAssetId))
                .Property(MinCommissionType, ShouldSerializeMinCommissionType(), nameof(MinCommissionType))
                .Property(MinStake, ShouldSerializeMinStake(), nameof(MinStake))
                .Property(MinVolume, ShouldSerializeMinVolume(), nameof(MinVolume))
                .Property(ProtectionProfileId, ShouldSerializeProtectionProfileId(), nameof(ProtectionProfileId))
                .Property(RolloverChargePeriod, ShouldSerializeRolloverChargePeriod(), nameof(RolloverChargePeriod))
                .Property(RolloverCommission, ShouldSerializeRolloverCommission(), nameof(RolloverCommission))
                .Property(RolloverCommission3Days, ShouldSerializeRolloverCommission3Days(), nameof(RolloverCommission3Days))
                .Property(SkipRolloverDays, ShouldSerializeSkipRolloverDays(), nameof(SkipRolloverDays))
                .Property(SlDistance, ShouldSerializeSlDistance(), nameof(SlDistance))
                .Property(StepStake, ShouldSerializeStepStake(), nameof(StepStake))
                .Property(StepVolume, ShouldSerializeStepVolume(), nameof(StepVolume))
                .Property(SwapCalculationType, ShouldSerializeSwapCalculationType(), nameof(SwapCalculationType))
                .Property(SwapFreeProfileId, ShouldSerializeSwapFreeProfileId(), nameof(SwapFreeProfileId))
                .Property(SwapLong, ShouldSerializeSwapLong(), nameof(SwapLong))
                .Property(SwapRollover3Days, ShouldSerializeSwapRollover3Days(), nameof(SwapRollover3Days))
                .Property(SwapShort, ShouldSerializeSwapShort(), nameof(SwapShort))
                .Property(SymbolId, nameof(SymbolId))
                .Property(Tolerance, ShouldSerializeTolerance(), nameof(Tolerance))
                .Property(TpDistance, ShouldSerializeTpDistance(), nameof(TpDistance))
                .Property(TradeNotificationProfileId, ShouldSerializeTradeNotificationProfileId(), nameof(TradeNotificationProfileId))
                .Property(TradingCommissionRate, ShouldSerializeTradingCommissionRate(), nameof(TradingCommissionRate))
                .Property(VolumeProfileId, ShouldSerializeVolumeProfileId(), nameof(VolumeProfileId));
        }
    }

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}
