/*
 * Holds one symbol's settings as a protobuf-net message and hands a log view of them to a builder.
 * The four required fields are plain properties and are always encoded. Every other scalar field
 * keeps a nullable backing field, so "never set" stays different from "set to the type's zero or
 * default value". protobuf-net calls each ShouldSerializeX before writing field X and skips the
 * field when its backing slot is null; ResetX puts the slot back to null. Getters hide the null by
 * returning zero, false, an empty string or a named default. Log reads the same values and
 * presence flags, so the log shows which fields were actually present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Tag numbers skip values such as 3, 12 to 14, 20 and 22, and they do not follow declaration
    /// order. The number, not the position in the class, identifies a field on the wire.
    /// Renumbering a field, or giving a free number to a field of another type, breaks reading data
    /// encoded with the existing layout. IExtensible lets this class carry fields whose tags it
    /// does not declare.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbol : IExtensible, ILoggableProtoObject, IProtoSymbol
    {
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds 0. There is no
        /// nullable backing field and no ShouldSerialize method, so nothing can report that
        /// SymbolId was absent.
        /// </summary>
        [ProtoMember(1, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Unlike the optional string fields below, Name has no ?? fallback. An instance whose Name
        /// was never assigned returns null, not an empty string.
        /// </summary>
        [ProtoMember(2, Name = "name", IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Digits and PipPosition, like SymbolId and Name, go to Log through the Property overload
        /// that takes no presence flag, because these required fields have no unset state here.
        /// </summary>
        [ProtoMember(4, Name = "digits", IsRequired = true)]
        public int Digits { get; set; }

        /// <summary>
        /// Stored independently of Digits; nothing in this class compares or derives one from the
        /// other.
        /// </summary>
        [ProtoMember(5, Name = "pipPosition", IsRequired = true)]
        public int PipPosition { get; set; }

        /// <summary>
        /// Obsolete only raises compiler warnings where the property is used. Tag 6 is still read,
        /// written and logged like any other optional field.
        /// </summary>
        [ProtoMember(6, Name = "leverage")]
        [Obsolete]
        public int Leverage
        {
            // GetValueOrDefault returns 0 when the backing field is null. Callers therefore see 0
            // both for an absent field and for one sent as 0; only ShouldSerializeLeverage tells
            // the two apart.
            get => __pbn__Leverage.GetValueOrDefault();
            // Any assignment, including 0, makes the field present. After Leverage = 0 the backing
            // field holds 0, ShouldSerializeLeverage returns true, and a 0 is encoded under tag 6.
            set => __pbn__Leverage = value;
        }

        /// <summary>
        /// protobuf-net finds this method by the name pattern ShouldSerialize plus the property
        /// name. Renaming the property without renaming the method silently breaks the link, and
        /// the field is then written whenever its value is non-default.
        /// </summary>
        public bool ShouldSerializeLeverage() => __pbn__Leverage != null;
        /// <summary>
        /// For value-typed fields this is the only way back to the unset state, since the setter
        /// takes a non-nullable value and cannot be given null.
        /// </summary>
        public void ResetLeverage() => __pbn__Leverage = null;

        /// <summary>
        /// Null means the field was neither read from input nor assigned since construction or the
        /// last ResetLeverage; this nullable slot is the only place presence is kept.
        /// </summary>
        private int? __pbn__Leverage;

        /// <summary>
        /// For a bool the two states read the same. A message without tag 7 gives LpEnabled false
        /// with ShouldSerializeLpEnabled false; a message carrying tag 7 as false gives LpEnabled
        /// false with the flag true.
        /// </summary>
        [ProtoMember(7, Name = "lpEnabled")]
        public bool LpEnabled
        {
            get => __pbn__LpEnabled.GetValueOrDefault();
            set => __pbn__LpEnabled = value;
        }

        /// <summary>
        /// Log passes this flag next to the value, so the two false cases above can be told apart
        /// in log output.
        /// </summary>
        public bool ShouldSerializeLpEnabled() => __pbn__LpEnabled != null;
        public void ResetLpEnabled() => __pbn__LpEnabled = null;

        private bool? __pbn__LpEnabled;

        /// <summary>
        /// Enabled, LpEnabled and the obsolete EnableTrading each have their own tag and backing
        /// field. Setting one never changes another.
        /// </summary>
        [ProtoMember(8, Name = "enabled")]
        public bool Enabled
        {
            get => __pbn__Enabled.GetValueOrDefault();
            set => __pbn__Enabled = value;
        }

        public bool ShouldSerializeEnabled() => __pbn__Enabled != null;
        public void ResetEnabled() => __pbn__Enabled = null;

        private bool? __pbn__Enabled;

        /// <summary>
        /// The DefaultValue attribute and the getter's ?? fallback both name MONDAY. If one of them
        /// is changed, change the other to match.
        /// </summary>
        [ProtoMember(9, Name = "swapRollover3Days")]
        [DefaultValue(ProtoDayOfWeek.MONDAY)]
        public ProtoDayOfWeek SwapRollover3Days
        {
            // When the backing field is null the getter returns MONDAY, not the enum's zero value,
            // while ShouldSerializeSwapRollover3Days stays false and nothing is written.
            get => __pbn__SwapRollover3Days ?? ProtoDayOfWeek.MONDAY;
            set => __pbn__SwapRollover3Days = value;
        }

        /// <summary>
        /// Presence is decided by null, not by comparing with the default. Assigning MONDAY
        /// explicitly makes the field present, and it is encoded even though it equals the value an
        /// unset field reads as.
        /// </summary>
        public bool ShouldSerializeSwapRollover3Days() => __pbn__SwapRollover3Days != null;
        public void ResetSwapRollover3Days() => __pbn__SwapRollover3Days = null;

        private ProtoDayOfWeek? __pbn__SwapRollover3Days;

        /// <summary>
        /// A present double is written as a fixed 64-bit value. An absent one costs no bytes and
        /// reads back as 0.0.
        /// </summary>
        [ProtoMember(10, Name = "swapLong")]
        public double SwapLong
        {
            get => __pbn__SwapLong.GetValueOrDefault();
            set => __pbn__SwapLong = value;
        }

        public bool ShouldSerializeSwapLong() => __pbn__SwapLong != null;
        public void ResetSwapLong() => __pbn__SwapLong = null;

        /// <summary>
        /// Null here and 0.0 are different states: only the second is encoded and reported as
        /// present to Log.
        /// </summary>
        private double? __pbn__SwapLong;

        /// <summary>
        /// Kept in its own slot apart from SwapLong, so one of the pair can be present while the
        /// other is absent.
        /// </summary>
        [ProtoMember(11, Name = "swapShort")]
        public double SwapShort
        {
            get => __pbn__SwapShort.GetValueOrDefault();
            set => __pbn__SwapShort = value;
        }

        public bool ShouldSerializeSwapShort() => __pbn__SwapShort != null;
        public void ResetSwapShort() => __pbn__SwapShort = null;

        private double? __pbn__SwapShort;

        /// <summary>
        /// The DefaultValue attribute and the getter fallback agree on empty text for this and the
        /// other optional string fields, except MinCommissionAsset.
        /// </summary>
        [ProtoMember(15, Name = "description")]
        [DefaultValue("")]
        public string Description
        {
            // A null backing field reads as an empty string. Assigning empty text stores it, so
            // the field becomes present and an empty value is encoded.
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }

        /// <summary>
        /// The string setter accepts null, so Description = null leaves the same state as
        /// ResetDescription: absent, not encoded, and read as empty.
        /// </summary>
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// A string is a reference type, so null itself marks "unset" without needing
        /// Nullable&lt;T&gt;.
        /// </summary>
        private string __pbn__Description;

        /// <summary>
        /// Log sends this field through TimestampProperty, not Property, so it takes the builder's
        /// timestamp path; the stored value is a plain long that reads 0 when absent.
        /// </summary>
        [ProtoMember(16, Name = "utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastUpdateTimestamp = value;
        }

        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// MaxVolume and MinVolume are independent optional fields; this class does not check their
        /// order against each other or against StepVolume.
        /// </summary>
        [ProtoMember(17, Name = "maxVolume")]
        public long MaxVolume
        {
            get => __pbn__MaxVolume.GetValueOrDefault();
            set => __pbn__MaxVolume = value;
        }

        public bool ShouldSerializeMaxVolume() => __pbn__MaxVolume != null;
        public void ResetMaxVolume() => __pbn__MaxVolume = null;

        private long? __pbn__MaxVolume;

        [ProtoMember(18, Name = "minVolume")]
        public long MinVolume
        {
            get => __pbn__MinVolume.GetValueOrDefault();
            set => __pbn__MinVolume = value;
        }

        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;

        private long? __pbn__MinVolume;

        /// <summary>
        /// Obsolete like Leverage, yet it still has tag 21 and a backing slot, and Log still
        /// reports it.
        /// </summary>
        [ProtoMember(21, Name = "commission")]
        [Obsolete]
        public long Commission
        {
            get => __pbn__Commission.GetValueOrDefault();
            set => __pbn__Commission = value;
        }

        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;

        private long? __pbn__Commission;

        /// <summary>
        /// Unlike the integer limits around it, this is a double: an absent value reads 0.0, and a
        /// present 0.0 is still written.
        /// </summary>
        [ProtoMember(23, Name = "sortingNumber")]
        public double SortingNumber
        {
            get => __pbn__SortingNumber.GetValueOrDefault();
            set => __pbn__SortingNumber = value;
        }

        public bool ShouldSerializeSortingNumber() => __pbn__SortingNumber != null;
        public void ResetSortingNumber() => __pbn__SortingNumber = null;

        private double? __pbn__SortingNumber;

        [ProtoMember(24, Name = "measurementUnits")]
        [DefaultValue("")]
        public string MeasurementUnits
        {
            get => __pbn__MeasurementUnits ?? "";
            set => __pbn__MeasurementUnits = value;
        }

        public bool ShouldSerializeMeasurementUnits() => __pbn__MeasurementUnits != null;
        public void ResetMeasurementUnits() => __pbn__MeasurementUnits = null;

        private string __pbn__MeasurementUnits;

        /// <summary>
        /// LotSize reads 0 when absent. Code that divides by it would need ShouldSerializeLotSize
        /// or its own zero check first, since this class adds none.
        /// </summary>
        [ProtoMember(32, Name = "lotSize")]
        public long LotSize
        {
            get => __pbn__LotSize.GetValueOrDefault();
            set => __pbn__LotSize = value;
        }

        public bool ShouldSerializeLotSize() => __pbn__LotSize != null;
        public void ResetLotSize() => __pbn__LotSize = null;

        private long? __pbn__LotSize;

        [ProtoMember(33, Name = "enableShortSelling")]
        public bool EnableShortSelling
        {
            get => __pbn__EnableShortSelling.GetValueOrDefault();
            set => __pbn__EnableShortSelling = value;
        }

        public bool ShouldSerializeEnableShortSelling() => __pbn__EnableShortSelling != null;
        public void ResetEnableShortSelling() => __pbn__EnableShortSelling = null;

        private bool? __pbn__EnableShortSelling;

        /// <summary>
        /// The string fields InternalAlias, AutochartistAlias, TradingCentralAlias and BbspAlias
        /// follow the same pattern: null means absent and reads as empty text.
        /// </summary>
        [ProtoMember(34, Name = "internalAlias")]
        [DefaultValue("")]
        public string InternalAlias
        {
            get => __pbn__InternalAlias ?? "";
            set => __pbn__InternalAlias = value;
        }

        public bool ShouldSerializeInternalAlias() => __pbn__InternalAlias != null;
        public void ResetInternalAlias() => __pbn__InternalAlias = null;

        private string __pbn__InternalAlias;

        /// <summary>
        /// Reads 0 when absent. A caller that needs to know whether a category was sent must call
        /// ShouldSerializeSymbolCategoryId instead of comparing with 0.
        /// </summary>
        [ProtoMember(35, Name = "symbolCategoryId")]
        public long SymbolCategoryId
        {
            get => __pbn__SymbolCategoryId.GetValueOrDefault();
            set => __pbn__SymbolCategoryId = value;
        }

        public bool ShouldSerializeSymbolCategoryId() => __pbn__SymbolCategoryId != null;
        public void ResetSymbolCategoryId() => __pbn__SymbolCategoryId = null;

        private long? __pbn__SymbolCategoryId;

        /// <summary>
        /// An optional bool like the others. Log passes both its value and its presence flag.
        /// </summary>
        [ProtoMember(37, Name = "favorite")]
        public bool Favorite
        {
            get => __pbn__Favorite.GetValueOrDefault();
            set => __pbn__Favorite = value;
        }

        public bool ShouldSerializeFavorite() => __pbn__Favorite != null;
        public void ResetFavorite() => __pbn__Favorite = null;

        private bool? __pbn__Favorite;

        [ProtoMember(38, Name = "tolerance")]
        public int Tolerance
        {
            get => __pbn__Tolerance.GetValueOrDefault();
            set => __pbn__Tolerance = value;
        }

        public bool ShouldSerializeTolerance() => __pbn__Tolerance != null;
        public void ResetTolerance() => __pbn__Tolerance = null;

        private int? __pbn__Tolerance;

        /// <summary>
        /// MinStake, MaxStake and StepStake are separate optional long fields, and nothing here
        /// relates them to each other.
        /// </summary>
        [ProtoMember(39, Name = "minStake")]
        public long MinStake
        {
            get => __pbn__MinStake.GetValueOrDefault();
            set => __pbn__MinStake = value;
        }

        public bool ShouldSerializeMinStake() => __pbn__MinStake != null;
        public void ResetMinStake() => __pbn__MinStake = null;

        private long? __pbn__MinStake;

        [ProtoMember(40, Name = "maxStake")]
        public long MaxStake
        {
            get => __pbn__MaxStake.GetValueOrDefault();
            set => __pbn__MaxStake = value;
        }

        public bool ShouldSerializeMaxStake() => __pbn__MaxStake != null;
        public void ResetMaxStake() => __pbn__MaxStake = null;

        private long? __pbn__MaxStake;

        /// <summary>
        /// GuaranteedStopLoss, GslDistance, GslCharge and GslScheduleId are independent fields.
        /// Nothing in this class ties the numeric ones to this flag.
        /// </summary>
        [ProtoMember(41, Name = "guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            get => __pbn__GuaranteedStopLoss.GetValueOrDefault();
            set => __pbn__GuaranteedStopLoss = value;
        }

        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

        private bool? __pbn__GuaranteedStopLoss;

        /// <summary>
        /// The getter and DefaultValue both name USD_PER_MILLION_USD. When the field is absent the
        /// getter returns that value and nothing is encoded.
        /// </summary>
        [ProtoMember(42, Name = "commissionType")]
        [DefaultValue(ProtoCommissionType.USD_PER_MILLION_USD)]
        public ProtoCommissionType CommissionType
        {
            get => __pbn__CommissionType ?? ProtoCommissionType.USD_PER_MILLION_USD;
            set => __pbn__CommissionType = value;
        }

        public bool ShouldSerializeCommissionType() => __pbn__CommissionType != null;
        public void ResetCommissionType() => __pbn__CommissionType = null;

        private ProtoCommissionType? __pbn__CommissionType;

        /// <summary>
        /// Obsolete. TradingMode at tag 64 is a separate field, and assigning one does not change
        /// the other.
        /// </summary>
        [ProtoMember(43, Name = "enableTrading")]
        [Obsolete]
        public bool EnableTrading
        {
            get => __pbn__EnableTrading.GetValueOrDefault();
            set => __pbn__EnableTrading = value;
        }

        public bool ShouldSerializeEnableTrading() => __pbn__EnableTrading != null;
        public void ResetEnableTrading() => __pbn__EnableTrading = null;

        private bool? __pbn__EnableTrading;

        /// <summary>
        /// A uint cannot hold a negative distance. An absent value reads 0, and a present 0 is
        /// still encoded because presence comes from the nullable slot.
        /// </summary>
        [ProtoMember(45, Name = "slDistance")]
        public uint SlDistance
        {
            get => __pbn__SlDistance.GetValueOrDefault();
            set => __pbn__SlDistance = value;
        }

        public bool ShouldSerializeSlDistance() => __pbn__SlDistance != null;
        public void ResetSlDistance() => __pbn__SlDistance = null;

        private uint? __pbn__SlDistance;

        /// <summary>
        /// Same uint pattern as SlDistance, with its own tag and backing field.
        /// </summary>
        [ProtoMember(46, Name = "tpDistance")]
        public uint TpDistance
        {
            get => __pbn__TpDistance.GetValueOrDefault();
            set => __pbn__TpDistance = value;
        }

        public bool ShouldSerializeTpDistance() => __pbn__TpDistance != null;
        public void ResetTpDistance() => __pbn__TpDistance = null;

        private uint? __pbn__TpDistance;

        [ProtoMember(47, Name = "gslDistance")]
        public uint GslDistance
        {
            get => __pbn__GslDistance.GetValueOrDefault();
            set => __pbn__GslDistance = value;
        }

        public bool ShouldSerializeGslDistance() => __pbn__GslDistance != null;
        public void ResetGslDistance() => __pbn__GslDistance = null;

        private uint? __pbn__GslDistance;

        [ProtoMember(48, Name = "gslCharge")]
        public long GslCharge
        {
            get => __pbn__GslCharge.GetValueOrDefault();
            set => __pbn__GslCharge = value;
        }

        public bool ShouldSerializeGslCharge() => __pbn__GslCharge != null;
        public void ResetGslCharge() => __pbn__GslCharge = null;

        private long? __pbn__GslCharge;

        /// <summary>
        /// Tags is a single optional string, not a repeated field, so any splitting of its content
        /// happens outside this class.
        /// </summary>
        [ProtoMember(49, Name = "tags")]
        [DefaultValue("")]
        public string Tags
        {
            get => __pbn__Tags ?? "";
            set => __pbn__Tags = value;
        }

        public bool ShouldSerializeTags() => __pbn__Tags != null;
        public void ResetTags() => __pbn__Tags = null;

        private string __pbn__Tags;

        /// <summary>
        /// Obsolete. PreciseMinCommission at tag 76 is a separate long field with its own presence;
        /// this class does not copy values between the two.
        /// </summary>
        [ProtoMember(50, Name = "minCommission")]
        [Obsolete]
        public long MinCommission
        {
            get => __pbn__MinCommission.GetValueOrDefault();
            set => __pbn__MinCommission = value;
        }

        public bool ShouldSerializeMinCommission() => __pbn__MinCommission != null;
        public void ResetMinCommission() => __pbn__MinCommission = null;

        private long? __pbn__MinCommission;

        /// <summary>
        /// When absent the getter returns CURRENCY, matching the DefaultValue attribute.
        /// </summary>
        [ProtoMember(51, Name = "minCommissionType")]
        [DefaultValue(ProtoMinCommissionType.CURRENCY)]
        public ProtoMinCommissionType MinCommissionType
        {
            get => __pbn__MinCommissionType ?? ProtoMinCommissionType.CURRENCY;
            set => __pbn__MinCommissionType = value;
        }

        public bool ShouldSerializeMinCommissionType() => __pbn__MinCommissionType != null;
        public void ResetMinCommissionType() => __pbn__MinCommissionType = null;

        private ProtoMinCommissionType? __pbn__MinCommissionType;

        /// <summary>
        /// This is the only optional string whose unset value is not empty.
        /// </summary>
        [ProtoMember(52, Name = "minCommissionAsset")]
        [DefaultValue("USD")]
        public string MinCommissionAsset
        {
            // With a null backing field the getter returns USD and
            // ShouldSerializeMinCommissionAsset is false, so nothing is written. A reader using
            // this class then falls back to USD again on its side.
            get => __pbn__MinCommissionAsset ?? "USD";
            set => __pbn__MinCommissionAsset = value;
        }

        public bool ShouldSerializeMinCommissionAsset() => __pbn__MinCommissionAsset != null;
        public void ResetMinCommissionAsset() => __pbn__MinCommissionAsset = null;

        private string __pbn__MinCommissionAsset;

        /// <summary>
        /// BaseAssetId and QuoteAssetId each read 0 when absent and are stored separately, so one
        /// can be present without the other.
        /// </summary>
        [ProtoMember(53, Name = "baseAssetId")]
        public long BaseAssetId
        {
            get => __pbn__BaseAssetId.GetValueOrDefault();
            set => __pbn__BaseAssetId = value;
        }

        public bool ShouldSerializeBaseAssetId() => __pbn__BaseAssetId != null;
        public void ResetBaseAssetId() => __pbn__BaseAssetId = null;

        private long? __pbn__BaseAssetId;

        [ProtoMember(54, Name = "quoteAssetId")]
        public long QuoteAssetId
        {
            get => __pbn__QuoteAssetId.GetValueOrDefault();
            set => __pbn__QuoteAssetId = value;
        }

        public bool ShouldSerializeQuoteAssetId() => __pbn__QuoteAssetId != null;
        public void ResetQuoteAssetId() => __pbn__QuoteAssetId = null;

        private long? __pbn__QuoteAssetId;

        /// <summary>
        /// StepVolume, like MinVolume and MaxVolume, is only stored here; this class validates none
        /// of them against the others.
        /// </summary>
        [ProtoMember(55, Name = "stepVolume")]
        public long StepVolume
        {
            get => __pbn__StepVolume.GetValueOrDefault();
            set => __pbn__StepVolume = value;
        }

        public bool ShouldSerializeStepVolume() => __pbn__StepVolume != null;
        public void ResetStepVolume() => __pbn__StepVolume = null;

        private long? __pbn__StepVolume;

        [ProtoMember(56, Name = "stepStake")]
        public long StepStake
        {
            get => __pbn__StepStake.GetValueOrDefault();
            set => __pbn__StepStake = value;
        }

        public bool ShouldSerializeStepStake() => __pbn__StepStake != null;
        public void ResetStepStake() => __pbn__StepStake = null;

        private long? __pbn__StepStake;

        /// <summary>
        /// MaxExposure is the only ulong field in the class. An absent value reads 0, and any value
        /// up to ulong.MaxValue is kept unchanged.
        /// </summary>
        [ProtoMember(57, Name = "maxExposure")]
        public ulong MaxExposure
        {
            get => __pbn__MaxExposure.GetValueOrDefault();
            set => __pbn__MaxExposure = value;
        }

        public bool ShouldSerializeMaxExposure() => __pbn__MaxExposure != null;
        public void ResetMaxExposure() => __pbn__MaxExposure = null;

        private ulong? __pbn__MaxExposure;

        [ProtoMember(58, Name = "rolloverCommission")]
        public long RolloverCommission
        {
            get => __pbn__RolloverCommission.GetValueOrDefault();
            set => __pbn__RolloverCommission = value;
        }

        public bool ShouldSerializeRolloverCommission() => __pbn__RolloverCommission != null;
        public void ResetRolloverCommission() => __pbn__RolloverCommission = null;

        private long? __pbn__RolloverCommission;

        /// <summary>
        /// An int slot, so negative values can be stored and encoded; this class places no range on
        /// it.
        /// </summary>
        [ProtoMember(59, Name = "skipRolloverDays")]
        public int SkipRolloverDays
        {
            get => __pbn__SkipRolloverDays.GetValueOrDefault();
            set => __pbn__SkipRolloverDays = value;
        }

        public bool ShouldSerializeSkipRolloverDays() => __pbn__SkipRolloverDays != null;
        public void ResetSkipRolloverDays() => __pbn__SkipRolloverDays = null;

        private int? __pbn__SkipRolloverDays;

        /// <summary>
        /// Obsolete. LeverageId at tag 61 is a separate field, and neither is derived from the
        /// other here.
        /// </summary>
        [ProtoMember(60, Name = "leverageInCents")]
        [Obsolete]
        public uint LeverageInCents
        {
            get => __pbn__LeverageInCents.GetValueOrDefault();
            set => __pbn__LeverageInCents = value;
        }

        public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
        public void ResetLeverageInCents() => __pbn__LeverageInCents = null;

        private uint? __pbn__LeverageInCents;

        [ProtoMember(61, Name = "leverageId")]
        public long LeverageId
        {
            get => __pbn__LeverageId.GetValueOrDefault();
            set => __pbn__LeverageId = value;
        }

        public bool ShouldSerializeLeverageId() => __pbn__LeverageId != null;
        public void ResetLeverageId() => __pbn__LeverageId = null;

        private long? __pbn__LeverageId;

        /// <summary>
        /// Held as free text. Nothing here parses or checks it against the Schedule intervals.
        /// </summary>
        [ProtoMember(62, Name = "scheduleTimeZone")]
        [DefaultValue("")]
        public string ScheduleTimeZone
        {
            get => __pbn__ScheduleTimeZone ?? "";
            set => __pbn__ScheduleTimeZone = value;
        }

        public bool ShouldSerializeScheduleTimeZone() => __pbn__ScheduleTimeZone != null;
        public void ResetScheduleTimeZone() => __pbn__ScheduleTimeZone = null;

        private string __pbn__ScheduleTimeZone;

        [ProtoMember(63, Name = "gslScheduleId")]
        public long GslScheduleId
        {
            get => __pbn__GslScheduleId.GetValueOrDefault();
            set => __pbn__GslScheduleId = value;
        }

        public bool ShouldSerializeGslScheduleId() => __pbn__GslScheduleId != null;
        public void ResetGslScheduleId() => __pbn__GslScheduleId = null;

        private long? __pbn__GslScheduleId;

        [ProtoMember(64, Name = "tradingMode")]
        [DefaultValue(ProtoTradingMode.ENABLED)]
        public ProtoTradingMode TradingMode
        {
            get => __pbn__TradingMode.GetValueOrDefault();
            set => __pbn__TradingMode = value;
        }

        public bool ShouldSerializeTradingMode() => __pbn__TradingMode != null;
        public void ResetTradingMode() => __pbn__TradingMode = null;

        private ProtoTradingMode? __pbn__TradingMode;

        /// <summary>
        /// When absent the getter returns SYMBOL_DISTANCE_IN_POINTS, matching DefaultValue. This
        /// enum is separate from the stored uint distances, which are kept as given.
        /// </summary>
        [ProtoMember(65, Name = "distanceSetIn")]
        [DefaultValue(ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS)]
        public ProtoSymbolDistanceType DistanceSetIn
        {
            get => __pbn__DistanceSetIn ?? ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS;
            set => __pbn__DistanceSetIn = value;
        }

        public bool ShouldSerializeDistanceSetIn() => __pbn__DistanceSetIn != null;
        public void ResetDistanceSetIn() => __pbn__DistanceSetIn = null;

        private ProtoSymbolDistanceType? __pbn__DistanceSetIn;

        [ProtoMember(67, Name = "rolloverChargePeriod")]
        public int RolloverChargePeriod
        {
            get => __pbn__RolloverChargePeriod.GetValueOrDefault();
            set => __pbn__RolloverChargePeriod = value;
        }

        public bool ShouldSerializeRolloverChargePeriod() => __pbn__RolloverChargePeriod != null;
        public void ResetRolloverChargePeriod() => __pbn__RolloverChargePeriod = null;

        private int? __pbn__RolloverChargePeriod;

        /// <summary>
        /// Same MONDAY fallback as SwapRollover3Days, but with its own tag and backing field, so
        /// the two can differ.
        /// </summary>
        [ProtoMember(68, Name = "rolloverCommission3Days")]
        [DefaultValue(ProtoDayOfWeek.MONDAY)]
        public ProtoDayOfWeek RolloverCommission3Days
        {
            get => __pbn__RolloverCommission3Days ?? ProtoDayOfWeek.MONDAY;
            set => __pbn__RolloverCommission3Days = value;
        }

        public bool ShouldSerializeRolloverCommission3Days() => __pbn__RolloverCommission3Days != null;
        public void ResetRolloverCommission3Days() => __pbn__RolloverCommission3Days = null;

        private ProtoDayOfWeek? __pbn__RolloverCommission3Days;

        [ProtoMember(70, Name = "swapCalculationType")]
        [DefaultValue(ProtoSwapCalculationType.PIPS)]
        public ProtoSwapCalculationType SwapCalculationType
        {
            get => __pbn__SwapCalculationType.GetValueOrDefault();
            set => __pbn__SwapCalculationType = value;
        }

        public bool ShouldSerializeSwapCalculationType() => __pbn__SwapCalculationType != null;
        public void ResetSwapCalculationType() => __pbn__SwapCalculationType = null;

        private ProtoSwapCalculationType? __pbn__SwapCalculationType;

        [ProtoMember(71, Name = "autochartistAlias")]
        [DefaultValue("")]
        public string AutochartistAlias
        {
            get => __pbn__AutochartistAlias ?? "";
            set => __pbn__AutochartistAlias = value;
        }

        public bool ShouldSerializeAutochartistAlias() => __pbn__AutochartistAlias != null;
        public void ResetAutochartistAlias() => __pbn__AutochartistAlias = null;

        private string __pbn__AutochartistAlias;

        [ProtoMember(72, Name = "tradingCentralAlias")]
        [DefaultValue("")]
        public string TradingCentralAlias
        {
            get => __pbn__TradingCentralAlias ?? "";
            set => __pbn__TradingCentralAlias = value;
        }

        public bool ShouldSerializeTradingCentralAlias() => __pbn__TradingCentralAlias != null;
        public void ResetTradingCentralAlias() => __pbn__TradingCentralAlias = null;

        private string __pbn__TradingCentralAlias;

        /// <summary>
        /// An int, while SymbolId is a long; the two identifiers are independent fields.
        /// </summary>
        [ProtoMember(73, Name = "unifiedSymbolId")]
        public int UnifiedSymbolId
        {
            get => __pbn__UnifiedSymbolId.GetValueOrDefault();
            set => __pbn__UnifiedSymbolId = value;
        }

        public bool ShouldSerializeUnifiedSymbolId() => __pbn__UnifiedSymbolId != null;
        public void ResetUnifiedSymbolId() => __pbn__UnifiedSymbolId = null;

        private int? __pbn__UnifiedSymbolId;

        /// <summary>
        /// PreciseTradingCommissionRate and PreciseMinCommission are separate from the obsolete
        /// Commission and MinCommission. Each reads 0 when absent.
        /// </summary>
        [ProtoMember(75, Name = "preciseTradingCommissionRate")]
        public long PreciseTradingCommissionRate
        {
            get => __pbn__PreciseTradingCommissionRate.GetValueOrDefault();
            set => __pbn__PreciseTradingCommissionRate = value;
        }

        public bool ShouldSerializePreciseTradingCommissionRate() => __pbn__PreciseTradingCommissionRate != null;
        public void ResetPreciseTradingCommissionRate() => __pbn__PreciseTradingCommissionRate = null;

        private long? __pbn__PreciseTradingCommissionRate;

        [ProtoMember(76, Name = "preciseMinCommission")]
        public long PreciseMinCommission
        {
            get => __pbn__PreciseMinCommission.GetValueOrDefault();
            set => __pbn__PreciseMinCommission = value;
        }

        public bool ShouldSerializePreciseMinCommission() => __pbn__PreciseMinCommission != null;
        public void ResetPreciseMinCommission() => __pbn__PreciseMinCommission = null;

        private long? __pbn__PreciseMinCommission;

        [ProtoMember(77, Name = "bbspAlias")]
        [DefaultValue("")]
        public string BbspAlias
        {
            get => __pbn__BbspAlias ?? "";
            set => __pbn__BbspAlias = value;
        }

        public bool ShouldSerializeBbspAlias() => __pbn__BbspAlias != null;
        public void ResetBbspAlias() => __pbn__BbspAlias = null;

        private string __pbn__BbspAlias;

        /// <summary>
        /// An optional int. It is encoded whenever it has been assigned, including as 0.
        /// </summary>
        [ProtoMember(78, Name = "pnlConversionFeeRate")]
        public int PnlConversionFeeRate
        {
            get => __pbn__PnlConversionFeeRate.GetValueOrDefault();
            set => __pbn__PnlConversionFeeRate = value;
        }

        public bool ShouldSerializePnlConversionFeeRate() => __pbn__PnlConversionFeeRate != null;
        public void ResetPnlConversionFeeRate() => __pbn__PnlConversionFeeRate = null;

        private int? __pbn__PnlConversionFeeRate;

        /// <summary>
        /// A nested message held as a plain reference. Null means absent, and protobuf-net writes
        /// nothing for a null member, so no backing field or ShouldSerialize method is needed. Log
        /// passes it without a presence flag.
        /// </summary>
        [ProtoMember(79, Name = "futuresSettings")]
        public ProtoFuturesSettings FuturesSettings { get; set; }

        /// <summary>
        /// SwapTime, SwapPeriod, SkipSWAPPeriods and ChargeSwapAtWeekends each have their own
        /// presence slot. Reading a message that carries only some of them leaves the rest absent.
        /// </summary>
        [ProtoMember(80, Name = "swapTime")]
        public int SwapTime
        {
            get => __pbn__SwapTime.GetValueOrDefault();
            set => __pbn__SwapTime = value;
        }

        public bool ShouldSerializeSwapTime() => __pbn__SwapTime != null;
        public void ResetSwapTime() => __pbn__SwapTime = null;

        private int? __pbn__SwapTime;

        [ProtoMember(81, Name = "swapPeriod")]
        public int SwapPeriod
        {
            get => __pbn__SwapPeriod.GetValueOrDefault();
            set => __pbn__SwapPeriod = value;
        }

        public bool ShouldSerializeSwapPeriod() => __pbn__SwapPeriod != null;
        public void ResetSwapPeriod() => __pbn__SwapPeriod = null;

        private int? __pbn__SwapPeriod;

        [ProtoMember(82, Name = "skipSWAPPeriods")]
        public int SkipSWAPPeriods
        {
            get => __pbn__SkipSWAPPeriods.GetValueOrDefault();
            set => __pbn__SkipSWAPPeriods = value;
        }

        public bool ShouldSerializeSkipSWAPPeriods() => __pbn__SkipSWAPPeriods != null;
        public void ResetSkipSWAPPeriods() => __pbn__SkipSWAPPeriods = null;

        private int? __pbn__SkipSWAPPeriods;

        [ProtoMember(83, Name = "chargeSwapAtWeekends")]
        public bool ChargeSwapAtWeekends
        {
            get => __pbn__ChargeSwapAtWeekends.GetValueOrDefault();
            set => __pbn__ChargeSwapAtWeekends = value;
        }

        public bool ShouldSerializeChargeSwapAtWeekends() => __pbn__ChargeSwapAtWeekends != null;
        public void ResetChargeSwapAtWeekends() => __pbn__ChargeSwapAtWeekends = null;

        private bool? __pbn__ChargeSwapAtWeekends;

        /// <summary>
        /// Get-only and created when the object is built, so it is never null. protobuf-net adds
        /// each decoded element to this existing list, and an empty list writes nothing under tag
        /// 19.
        /// </summary>
        [ProtoMember(19, Name = "schedule")]
        public List<ProtoInterval> Schedule { get; } = new List<ProtoInterval>();

        /// <summary>
        /// A repeated field like Schedule. Elements keep the order in which they were read or
        /// added, and the list cannot be replaced, only edited.
        /// </summary>
        [ProtoMember(66, Name = "translation")]
        public List<ProtoLocalization> Translation { get; } = new List<ProtoLocalization>();

        /// <summary>
        /// Holiday entries are also appended on read. Deserializing into an instance that already
        /// holds entries adds to them rather than clearing them first.
        /// </summary>
        [ProtoMember(74, Name = "holiday")]
        public List<ProtoHoliday> Holiday { get; } = new List<ProtoHoliday>();

        /// <summary>
        /// Stays null until something asks for it with createIfMissing set. It then keeps the data
        /// for tags this class does not declare, so that data can be written back out.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Extensible.GetExtensionObject creates the store in the referenced field only when
        /// createIfMissing is true. Otherwise it returns whatever the field holds, which may be
        /// null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Hands each of the 67 properties to the builder once, in case-insensitive alphabetical
        /// order rather than tag order. Optional fields pass their ShouldSerialize result, so the
        /// builder gets the getter's fallback value together with a flag saying whether the field
        /// was present. Extension data is not passed. A field added to the class appears in logs
        /// only after its line is added to this chain.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // Four call shapes appear: Property with a presence flag for optional scalars,
            // Property without one for required fields and FuturesSettings, ListProperty for the
            // three repeated fields, and TimestampProperty for the update time.
            builder.Property(this.AutochartistAlias, ShouldSerializeAutochartistAlias(), "AutochartistAlias")
                .Property(this.BaseAssetId, ShouldSerializeBaseAssetId(), "BaseAssetId")
                .Property(this.BbspAlias, ShouldSerializeBbspAlias(), "BbspAlias")
                .Property(this.ChargeSwapAtWeekends, ShouldSerializeChargeSwapAtWeekends(), "ChargeSwapAtWeekends")
                .Property(this.Commission, ShouldSerializeCommission(), "Commission")
                .Property(this.CommissionType, ShouldSerializeCommissionType(), "CommissionType")
                .Property(this.Description, ShouldSerializeDescription(), "Description")
                .Property(this.Digits, "Digits")
                .Property(this.DistanceSetIn, ShouldSerializeDistanceSetIn(), "DistanceSetIn")
                .Property(this.Enabled, ShouldSerializeEnabled(), "Enabled")
                .Property(this.EnableShortSelling, ShouldSerializeEnableShortSelling(), "EnableShortSelling")
                .Property(this.EnableTrading, ShouldSerializeEnableTrading(), "EnableTrading")
                .Property(this.Favorite, ShouldSerializeFavorite(), "Favorite")
                .Property(this.FuturesSettings, "FuturesSettings")
                .Property(this.GslCharge, ShouldSerializeGslCharge(), "GslCharge")
                .Property(this.GslDistance, ShouldSerializeGslDistance(), "GslDistance")
                .Property(this.GslScheduleId, ShouldSerializeGslScheduleId(), "GslScheduleId")
                .Property(this.GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), "GuaranteedStopLoss")
                .ListProperty(this.Holiday, "Holiday")
                .Property(this.InternalAlias, ShouldSerializeInternalAlias(), "InternalAlias")
                .Property(this.Leverage, ShouldSerializeLeverage(), "Leverage")
                .Property(this.LeverageId, ShouldSerializeLeverageId(), "LeverageId")
                .Property(this.LeverageInCents, ShouldSerializeLeverageInCents(), "LeverageInCents")
                .Property(this.LotSize, ShouldSerializeLotSize(), "LotSize")
                .Property(this.LpEnabled, ShouldSerializeLpEnabled(), "LpEnabled")
                .Property(this.MaxExposure, ShouldSerializeMaxExposure(), "MaxExposure")
                .Property(this.MaxStake, ShouldSerializeMaxStake(), "MaxStake")
                .Property(this.MaxVolume, ShouldSerializeMaxVolume(), "MaxVolume")
                .Property(this.MeasurementUnits, ShouldSerializeMeasurementUnits(), "MeasurementUnits")
                .Property(this.MinCommission, ShouldSerializeMinCommission(), "MinCommission")
                .Property(this.MinCommissionAsset, ShouldSerializeMinCommissionAsset(), "MinCommissionAsset")
                .Property(this.MinCommissionType, ShouldSerializeMinCommissionType(), "MinCommissionType")
                .Property(this.MinStake, ShouldSerializeMinStake(), "MinStake")
                .Property(this.MinVolume, ShouldSerializeMinVolume(), "MinVolume")
                .Property(this.Name, "Name")
                .Property(this.PipPosition, "PipPosition")
                .Property(this.PnlConversionFeeRate, ShouldSerializePnlConversionFeeRate(), "PnlConversionFeeRate")
                .Property(this.PreciseMinCommission, ShouldSerializePreciseMinCommission(), "PreciseMinCommission")
                .Property(this.PreciseTradingCommissionRate, ShouldSerializePreciseTradingCommissionRate(), "PreciseTradingCommissionRate")
                .Property(this.QuoteAssetId, ShouldSerializeQuoteAssetId(), "QuoteAssetId")
                .Property(this.RolloverChargePeriod, ShouldSerializeRolloverChargePeriod(), "RolloverChargePeriod")
                .Property(this.RolloverCommission, ShouldSerializeRolloverCommission(), "RolloverCommission")
                .Property(this.RolloverCommission3Days, ShouldSerializeRolloverCommission3Days(), "RolloverCommission3Days")
                .ListProperty(this.Schedule, "Schedule")
                .Property(this.ScheduleTimeZone, ShouldSerializeScheduleTimeZone(), "ScheduleTimeZone")
                .Property(this.SkipRolloverDays, ShouldSerializeSkipRolloverDays(), "SkipRolloverDays")
                .Property(this.SkipSWAPPeriods, ShouldSerializeSkipSWAPPeriods(), "SkipSWAPPeriods")
                .Property(this.SlDistance, ShouldSerializeSlDistance(), "SlDistance")
                .Property(this.SortingNumber, ShouldSerializeSortingNumber(), "SortingNumber")
                .Property(this.StepStake, ShouldSerializeStepStake(), "StepStake")
                .Property(this.StepVolume, ShouldSerializeStepVolume(), "StepVolume")
                .Property(this.SwapCalculationType, ShouldSerializeSwapCalculationType(), "SwapCalculationType")
                .Property(this.SwapLong, ShouldSerializeSwapLong(), "SwapLong")
                .Property(this.SwapPeriod, ShouldSerializeSwapPeriod(), "SwapPeriod")
                .Property(this.SwapRollover3Days, ShouldSerializeSwapRollover3Days(), "SwapRollover3Days")
                .Property(this.SwapShort, ShouldSerializeSwapShort(), "SwapShort")
                .Property(this.SwapTime, ShouldSerializeSwapTime(), "SwapTime")
                .Property(this.SymbolCategoryId, ShouldSerializeSymbolCategoryId(), "SymbolCategoryId")
                .Property(this.SymbolId, "SymbolId")
                .Property(this.Tags, ShouldSerializeTags(), "Tags")
                .Property(this.Tolerance, ShouldSerializeTolerance(), "Tolerance")
                .Property(this.TpDistance, ShouldSerializeTpDistance(), "TpDistance")
                .Property(this.TradingCentralAlias, ShouldSerializeTradingCentralAlias(), "TradingCentralAlias")
                .Property(this.TradingMode, ShouldSerializeTradingMode(), "TradingMode")
                .ListProperty(this.Translation, "Translation")
                .Property(this.UnifiedSymbolId, ShouldSerializeUnifiedSymbolId(), "UnifiedSymbolId")
                .TimestampProperty(this.UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), "UtcLastUpdateTimestamp");
        }
    }
}
