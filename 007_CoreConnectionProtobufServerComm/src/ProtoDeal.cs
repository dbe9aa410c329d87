/*
 * Defines a protobuf-net message for one deal record and how it is written to the wire and to a
 * log. Ten identity, volume and timestamp fields plus three enum fields are marked required and
 * hold plain values. Most other fields are optional, and each is stored in a private nullable
 * field, so "never set" is kept apart from a zero or empty value. For each optional field, the
 * ShouldSerialize method reports whether it was set and the Reset method makes it unset again.
 * Both protobuf-net and Log use that presence flag. Fields the contract does not declare are kept
 * in the extension object, so they survive a read-then-write cycle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Each property's tag number, not its position in the class, decides its wire identity. Tags
    /// 27 to 30, 34, 53 and 54 are not declared here, so incoming data with those tags goes to the
    /// extension store rather than to a property.
    /// </summary>
    [ProtoContract()]
    public class ProtoDeal : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IProtoMoneyDigits
    {
        /// <summary>
        /// Created lazily by protobuf-net when an undeclared field is read. It stays null for
        /// messages that carry only known tags.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// protobuf-net calls this with createIfMissing true while reading, so an unknown field has
        /// somewhere to be stored. With false it may return null when nothing was stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The required fields are plain longs with no backing nullable, so they have no presence
        /// flag. An unassigned DealId is simply 0 and is still written as 0.
        /// </summary>
        [ProtoMember(1, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(2, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        [ProtoMember(3, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        [ProtoMember(4, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(5, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(6, Name = @"filledVolume", IsRequired = true)]
        public long FilledVolume { get; set; }

        [ProtoMember(7, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Read by GetCreationStamp as a millisecond count, and logged through TimestampProperty
        /// rather than Property. The same applies to ExecutionTimestamp and UtcLastUpdateTimestamp,
        /// so all three are treated as timestamps rather than plain numbers.
        /// </summary>
        [ProtoMember(8, Name = @"createTimestamp", IsRequired = true)]
        public long CreateTimestamp { get; set; }

        [ProtoMember(9, Name = @"executionTimestamp", IsRequired = true)]
        public long ExecutionTimestamp { get; set; }

        [ProtoMember(10, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
        public long UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(11, IsRequired = false, Name = @"executionPrice")]
        public double ExecutionPrice
        {
            // Reading an unset price yields 0.0, the same as an explicit 0.0. Callers that must
            // tell those apart have to check ShouldSerializeExecutionPrice, not the value.
            get => __pbn__ExecutionPrice ?? default(double);
            set => __pbn__ExecutionPrice = value;
        }
        /// <summary>
        /// True as soon as any value is assigned, including 0.0. Assigning 0.0 therefore still puts
        /// field 11 on the wire and in the log.
        /// </summary>
        public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;
        /// <summary>
        /// Returns the field to the unset state, so it is left out of serialization and logged as
        /// absent. Assigning 0.0 would not do this.
        /// </summary>
        public void ResetExecutionPrice() => __pbn__ExecutionPrice = null;
        private double? __pbn__ExecutionPrice;

        [ProtoMember(12, IsRequired = false, Name = @"limitPrice")]
        public double LimitPrice
        {
            // Unlike ExecutionPrice, nothing here forces a value. A deal without a limit price
            // reads 0.0 while ShouldSerializeLimitPrice stays false.
            get => __pbn__LimitPrice ?? default(double);
            set => __pbn__LimitPrice = value;
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;
        private double? __pbn__LimitPrice;

        /// <summary>
        /// The initializer means a freshly constructed deal already reads BUY. Since the field is
        /// required and has no presence flag, BUY is written even if no caller chose a side.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"tradeSide")]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

        /// <summary>
        /// Starts as FILLED for a new instance, and that value is written unless it is overwritten
        /// before serialization.
        /// </summary>
        [ProtoMember(14, IsRequired = true, Name = @"dealStatus")]
        public ProtoDealStatus DealStatus { get; set; } = ProtoDealStatus.FILLED;

        /// <summary>
        /// Starts as MARKET_DEAL for a new instance, with the same always-written behavior as the
        /// other required enums.
        /// </summary>
        [ProtoMember(15, IsRequired = true, Name = @"dealType")]
        public ProtoDealType DealType { get; set; } = ProtoDealType.MARKET_DEAL;

        [ProtoMember(16, IsRequired = false, Name = @"marginRate")]
        public double MarginRate
        {
            get => __pbn__MarginRate ?? default;
            set => __pbn__MarginRate = value;
        }
        public bool ShouldSerializeMarginRate() => __pbn__MarginRate != null;
        public void ResetMarginRate() => __pbn__MarginRate = null;
        private double? __pbn__MarginRate;

        [ProtoMember(17, IsRequired = false, Name = @"commission")]
        public long Commission
        {
            // All the long-valued optional fields follow this shape: unset reads as 0 and is
            // omitted, while an assigned 0 is kept and emitted.
            get => __pbn__Commission ?? default;
            set => __pbn__Commission = value;
        }
        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;
        private long? __pbn__Commission;

        /// <summary>
        /// The string properties never return null. An unset field reads as the empty string.
        /// </summary>
        [ProtoMember(18, IsRequired = false, Name = @"clientRequestId")]
        [DefaultValue("")]
        public string ClientRequestId
        {
            get => __pbn__ClientRequestId ?? "";
            // The setter stores what it is given, so assigning null has the same effect as
            // ResetClientRequestId. Assigning "" instead marks the field as present with an empty
            // value.
            set => __pbn__ClientRequestId = value;
        }
        public bool ShouldSerializeClientRequestId() => __pbn__ClientRequestId != null;
        public void ResetClientRequestId() => __pbn__ClientRequestId = null;
        private string __pbn__ClientRequestId;

        /// <summary>
        /// When unset, the getter reports BOOK_A, the same value named in DefaultValue. Explicitly
        /// assigning BOOK_A still sets the presence flag, so it is serialized and logged, while the
        /// unset case is not.
        /// </summary>
        [ProtoMember(19, IsRequired = false, Name = @"bookType")]
        [DefaultValue(ProtoBookType.BOOK_A)]
        public ProtoBookType BookType
        {
            get => __pbn__BookType ?? ProtoBookType.BOOK_A;
            set => __pbn__BookType = value;
        }
        public bool ShouldSerializeBookType() => __pbn__BookType != null;
        public void ResetBookType() => __pbn__BookType = null;
        private ProtoBookType? __pbn__BookType;

        [ProtoMember(20, IsRequired = false, Name = @"lpExecutionPrice")]
        public double LpExecutionPrice
        {
            get => __pbn__LpExecutionPrice ?? default;
            set => __pbn__LpExecutionPrice = value;
        }
        public bool ShouldSerializeLpExecutionPrice() => __pbn__LpExecutionPrice != null;
        public void ResetLpExecutionPrice() => __pbn__LpExecutionPrice = null;
        private double? __pbn__LpExecutionPrice;

        [ProtoMember(21, IsRequired = false, Name = @"lpOrderId")]
        [DefaultValue("")]
        public string LpOrderId
        {
            get => __pbn__LpOrderId ?? "";
            set => __pbn__LpOrderId = value;
        }
        public bool ShouldSerializeLpOrderId() => __pbn__LpOrderId != null;
        public void ResetLpOrderId() => __pbn__LpOrderId = null;
        private string __pbn__LpOrderId;

        [ProtoMember(22, IsRequired = false, Name = @"label")]
        [DefaultValue("")]
        public string Label
        {
            get => __pbn__Label ?? "";
            set => __pbn__Label = value;
        }
        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;
        private string __pbn__Label;

        [ProtoMember(23, IsRequired = false, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        [ProtoMember(24, IsRequired = false, Name = @"comment")]
        [DefaultValue("")]
        public string Comment
        {
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;
        private string __pbn__Comment;

        [ProtoMember(25, IsRequired = false, Name = @"priceSnapshotId")]
        public long PriceSnapshotId
        {
            get => __pbn__PriceSnapshotId ?? default;
            set => __pbn__PriceSnapshotId = value;
        }
        public bool ShouldSerializePriceSnapshotId() => __pbn__PriceSnapshotId != null;
        public void ResetPriceSnapshotId() => __pbn__PriceSnapshotId = null;
        private long? __pbn__PriceSnapshotId;

        [ProtoMember(26, IsRequired = false, Name = @"baseToUsdConversionRate")]
        public double BaseToUsdConversionRate
        {
            get => __pbn__BaseToUsdConversionRate ?? default;
            set => __pbn__BaseToUsdConversionRate = value;
        }
        public bool ShouldSerializeBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate != null;
        public void ResetBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate = null;
        private double? __pbn__BaseToUsdConversionRate;

        /// <summary>
        /// Tag 31 follows 26 directly; the tags in between are not declared in this class.
        /// </summary>
        [ProtoMember(31, IsRequired = false, Name = @"feedId")]
        public long FeedId
        {
            get => __pbn__FeedId ?? default;
            set => __pbn__FeedId = value;
        }
        public bool ShouldSerializeFeedId() => __pbn__FeedId != null;
        public void ResetFeedId() => __pbn__FeedId = null;
        private long? __pbn__FeedId;

        /// <summary>
        /// A plain reference with no nullable backing or ShouldSerialize pair. Null is its "absent"
        /// state, which protobuf-net skips when writing, and Log receives it without a presence
        /// flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"closePositionDetail")]
        public ProtoClosePositionDetail ClosePositionDetail { get; set; }

        [ProtoMember(33, IsRequired = false, Name = @"serverOrderId")]
        [DefaultValue("")]
        public string ServerOrderId
        {
            get => __pbn__ServerOrderId ?? "";
            set => __pbn__ServerOrderId = value;
        }
        public bool ShouldSerializeServerOrderId() => __pbn__ServerOrderId != null;
        public void ResetServerOrderId() => __pbn__ServerOrderId = null;
        private string __pbn__ServerOrderId;

        /// <summary>
        /// Get-only and created with the instance, so it is never null and cannot be replaced.
        /// Deserialization appends items to this same list. Code that reuses an instance must clear
        /// it to avoid carrying old entries over.
        /// </summary>
        [global::ProtoBuf.ProtoMember(59, Name = @"additionalChannel")]
        public List<ProtoAdditionalChannel> AdditionalChannel { get; } = new();

        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"introducingBrokerCommission")]
        public long IntroducingBrokerCommission
        {
            get => __pbn__IntroducingBrokerCommission ?? default;
            set => __pbn__IntroducingBrokerCommission = value;
        }
        public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;
        public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;
        private long? __pbn__IntroducingBrokerCommission;

        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"pocketCommission")]
        public long PocketCommission
        {
            get => __pbn__PocketCommission ?? default;
            set => __pbn__PocketCommission = value;
        }
        public bool ShouldSerializePocketCommission() => __pbn__PocketCommission != null;
        public void ResetPocketCommission() => __pbn__PocketCommission = null;
        private long? __pbn__PocketCommission;

        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"pocketMarkup")]
        public long PocketMarkup
        {
            get => __pbn__PocketMarkup ?? default;
            set => __pbn__PocketMarkup = value;
        }
        public bool ShouldSerializePocketMarkup() => __pbn__PocketMarkup != null;
        public void ResetPocketMarkup() => __pbn__PocketMarkup = null;
        private long? __pbn__PocketMarkup;

        /// <summary>
        /// Still a live wire field despite the attribute: it is read and written under tag 38 and
        /// still appears in Log output.
        /// </summary>
        [Obsolete]
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"fairPerformanceFees")]
        public long FairPerformanceFees
        {
            get => __pbn__FairPerformanceFees ?? default;
            set => __pbn__FairPerformanceFees = value;
        }
        public bool ShouldSerializeFairPerformanceFees() => __pbn__FairPerformanceFees != null;
        public void ResetFairPerformanceFees() => __pbn__FairPerformanceFees = null;
        private long? __pbn__FairPerformanceFees;

        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"introducedByBrokerId")]
        public long IntroducedByBrokerId
        {
            get => __pbn__IntroducedByBrokerId ?? default;
            set => __pbn__IntroducedByBrokerId = value;
        }
        public bool ShouldSerializeIntroducedByBrokerId() => __pbn__IntroducedByBrokerId != null;
        public void ResetIntroducedByBrokerId() => __pbn__IntroducedByBrokerId = null;
        private long? __pbn__IntroducedByBrokerId;

        [ProtoMember(40, IsRequired = false, Name = @"mirroringCommission")]
        public long MirroringCommission
        {
            get => __pbn__MirroringCommission ?? default;
            set => __pbn__MirroringCommission = value;
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;
        private long? __pbn__MirroringCommission;

        [ProtoMember(41, IsRequired = false, Name = @"measurementUnits")]
        [DefaultValue("")]
        public string MeasurementUnits
        {
            get => __pbn__MeasurementUnits ?? "";
            set => __pbn__MeasurementUnits = value;
        }
        public bool ShouldSerializeMeasurementUnits() => __pbn__MeasurementUnits != null;
        public void ResetMeasurementUnits() => __pbn__MeasurementUnits = null;
        private string __pbn__MeasurementUnits;

        [ProtoMember(42, IsRequired = false, Name = @"lotSize")]
        public long LotSize
        {
            get => __pbn__LotSize ?? default;
            set => __pbn__LotSize = value;
        }
        public bool ShouldSerializeLotSize() => __pbn__LotSize != null;
        public void ResetLotSize() => __pbn__LotSize = null;
        private long? __pbn__LotSize;

        [ProtoMember(43, IsRequired = false, Name = @"markup")]
        public long Markup
        {
            get => __pbn__Markup ?? default;
            set => __pbn__Markup = value;
        }
        public bool ShouldSerializeMarkup() => __pbn__Markup != null;
        public void ResetMarkup() => __pbn__Markup = null;
        private long? __pbn__Markup;

        /// <summary>
        /// The bool fields use a nullable backing too, so false-and-set is distinct from unset.
        /// Both read as false, but only the set one is serialized.
        /// </summary>
        [ProtoMember(44, IsRequired = false, Name = @"innerMirroringFee")]
        public bool InnerMirroringFee
        {
            get => __pbn__InnerMirroringFee ?? default;
            set => __pbn__InnerMirroringFee = value;
        }
        public bool ShouldSerializeInnerMirroringFee() => __pbn__InnerMirroringFee != null;
        public void ResetInnerMirroringFee() => __pbn__InnerMirroringFee = null;
        private bool? __pbn__InnerMirroringFee;

        [ProtoMember(45, IsRequired = false, Name = @"totalVolumeInUsd")]
        public long TotalVolumeInUsd
        {
            get => __pbn__TotalVolumeInUsd ?? default;
            set => __pbn__TotalVolumeInUsd = value;
        }
        public bool ShouldSerializeTotalVolumeInUsd() => __pbn__TotalVolumeInUsd != null;
        public void ResetTotalVolumeInUsd() => __pbn__TotalVolumeInUsd = null;
        private long? __pbn__TotalVolumeInUsd;

        [ProtoMember(46, IsRequired = false, Name = @"spreadBetting")]
        public bool SpreadBetting
        {
            get => __pbn__SpreadBetting ?? default;
            set => __pbn__SpreadBetting = value;
        }
        public bool ShouldSerializeSpreadBetting() => __pbn__SpreadBetting != null;
        public void ResetSpreadBetting() => __pbn__SpreadBetting = null;
        private bool? __pbn__SpreadBetting;

        [ProtoMember(47, IsRequired = false, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [ProtoMember(48, IsRequired = false, Name = @"desiredVWAP")]
        public double DesiredVWAP
        {
            get => __pbn__DesiredVWAP ?? default;
            set => __pbn__DesiredVWAP = value;
        }
        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;
        private double? __pbn__DesiredVWAP;

        [ProtoMember(49, IsRequired = false, Name = @"marketVWAP")]
        public double MarketVWAP
        {
            get => __pbn__MarketVWAP ?? default;
            set => __pbn__MarketVWAP = value;
        }
        public bool ShouldSerializeMarketVWAP() => __pbn__MarketVWAP != null;
        public void ResetMarketVWAP() => __pbn__MarketVWAP = null;
        private double? __pbn__MarketVWAP;

        /// <summary>
        /// Backed by int?, unlike the long-valued fields, so values outside the int range cannot be
        /// stored here.
        /// </summary>
        [ProtoMember(50, IsRequired = false, Name = @"tolerance")]
        public int Tolerance
        {
            get => __pbn__Tolerance ?? default;
            set => __pbn__Tolerance = value;
        }
        public bool ShouldSerializeTolerance() => __pbn__Tolerance != null;
        public void ResetTolerance() => __pbn__Tolerance = null;
        private int? __pbn__Tolerance;

        [ProtoMember(51, IsRequired = false, Name = @"rejectReason")]
        [DefaultValue("")]
        public string RejectReason
        {
            get => __pbn__RejectReason ?? "";
            set => __pbn__RejectReason = value;
        }
        public bool ShouldSerializeRejectReason() => __pbn__RejectReason != null;
        public void ResetRejectReason() => __pbn__RejectReason = null;
        private string __pbn__RejectReason;

        /// <summary>
        /// Same unset-versus-false distinction as the other optional booleans. Check
        /// ShouldSerializeManual to know whether false was actually sent.
        /// </summary>
        [ProtoMember(52, IsRequired = false, Name = @"manual")]
        public bool Manual
        {
            get => __pbn__Manual ?? default;
            set => __pbn__Manual = value;
        }
        public bool ShouldSerializeManual() => __pbn__Manual != null;
        public void ResetManual() => __pbn__Manual = null;
        private bool? __pbn__Manual;

        [ProtoMember(55, IsRequired = false, Name = @"filledEurVolume")]
        public long FilledEurVolume
        {
            get => __pbn__FilledEurVolume ?? default;
            set => __pbn__FilledEurVolume = value;
        }
        public bool ShouldSerializeFilledEurVolume() => __pbn__FilledEurVolume != null;
        public void ResetFilledEurVolume() => __pbn__FilledEurVolume = null;
        private long? __pbn__FilledEurVolume;

        [ProtoMember(56, IsRequired = false, Name = @"filledGbpVolume")]
        public long FilledGbpVolume
        {
            get => __pbn__FilledGbpVolume ?? default;
            set => __pbn__FilledGbpVolume = value;
        }
        public bool ShouldSerializeFilledGbpVolume() => __pbn__FilledGbpVolume != null;
        public void ResetFilledGbpVolume() => __pbn__FilledGbpVolume = null;
        private long? __pbn__FilledGbpVolume;

        [ProtoMember(57, IsRequired = false, Name = @"equity")]
        public long Equity
        {
            get => __pbn__Equity ?? default;
            set => __pbn__Equity = value;
        }
        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;
        private long? __pbn__Equity;

        /// <summary>
        /// Exposed as uint to meet the IProtoMoneyDigits interface. Unset reads as 0, which callers
        /// cannot distinguish from an explicit 0 without ShouldSerializeMoneyDigits.
        /// </summary>
        [ProtoMember(58, IsRequired = false, Name = "moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Emits every property in alphabetical order by name. Optional fields pass their
        /// ShouldSerialize result so the builder can tell an unset field from a default value. The
        /// required fields, ClosePositionDetail and the list are passed without such a flag. A
        /// field added to the class does not appear in logs until a matching call is added here. A
        /// null builder fails on the first chained call.
        /// </summary>
        public void Log([NotNull] IProtoLogBuilder builder)
        {
            // Each call returns a builder that the next call continues on, so the whole record is
            // written through one chain. Timestamp fields go through TimestampProperty, separate
            // from the numeric Property overloads.
            builder
                .ListProperty(AdditionalChannel, nameof(AdditionalChannel))
                .Property(BaseToUsdConversionRate, ShouldSerializeBaseToUsdConversionRate(),
                          nameof(BaseToUsdConversionRate))
                .Property(BookType, ShouldSerializeBookType(), nameof(BookType))
                .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
                .Property(ClientRequestId, ShouldSerializeClientRequestId(), nameof(ClientRequestId))
                .Property(ClosePositionDetail, nameof(ClosePositionDetail))
                .Property(Comment, ShouldSerializeComment(), nameof(Comment))
                .Property(Commission, ShouldSerializeCommission(), nameof(Commission))
                .TimestampProperty(CreateTimestamp, nameof(CreateTimestamp))
                .Property(DealId, nameof(DealId))
                .Property(DealStatus, nameof(DealStatus))
                .Property(DealType, nameof(DealType))
                .Property(DesiredVWAP, ShouldSerializeDesiredVWAP(), nameof(DesiredVWAP))
                .Property(Equity, ShouldSerializeEquity(), nameof(Equity))
                .Property(ExecutionPrice, ShouldSerializeExecutionPrice(), nameof(ExecutionPrice))
                .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
                .Property(FairPerformanceFees, ShouldSerializeFairPerformanceFees(), nameof(FairPerformanceFees))
                .Property(FeedId, ShouldSerializeFeedId(), nameof(FeedId))
                .Property(FilledEurVolume, ShouldSerializeFilledEurVolume(), nameof(FilledEurVolume))
                .Property(FilledGbpVolume, ShouldSerializeFilledGbpVolume(), nameof(FilledGbpVolume))
                .Property(FilledVolume, nameof(FilledVolume))
                .Property(InnerMirroringFee, ShouldSerializeInnerMirroringFee(), nameof(InnerMirroringFee))
                .Property(IntroducedByBrokerId, ShouldSerializeIntroducedByBrokerId(), nameof(IntroducedByBrokerId))
                .Property(IntroducingBrokerCommission, ShouldSerializeIntroducingBrokerCommission(),
                          nameof(IntroducingBrokerCommission))
                .Property(Label, ShouldSerializeLabel(), nameof(Label))
                .Property(LimitPrice, ShouldSerializeLimitPrice(), nameof(LimitPrice))
                .Property(LotSize, ShouldSerializeLotSize(), nameof(LotSize))
                .Property(LpExecutionPrice, ShouldSerializeLpExecutionPrice(), nameof(LpExecutionPrice))
                .Property(LpOrderId, ShouldSerializeLpOrderId(), nameof(LpOrderId))
                .Property(Manual, ShouldSerializeManual(), nameof(Manual))
                .Property(MarginRate, ShouldSerializeMarginRate(), nameof(MarginRate))
                .Property(MarketVWAP, ShouldSerializeMarketVWAP(), nameof(MarketVWAP))
                .Property(Markup, ShouldSerializeMarkup(), nameof(Markup))
                .Property(MeasurementUnits, ShouldSerializeMeasurementUnits(), nameof(MeasurementUnits))
                .Property(MirroringCommission, ShouldSerializeMirroringCommission(), nameof(MirroringCommission))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(OrderId, nameof(OrderId))
                .Property(PocketCommission, ShouldSerializePocketCommission(), nameof(PocketCommission))
                .Property(PocketMarkup, ShouldSerializePocketMarkup(), nameof(PocketMarkup))
                .Property(PositionId, nameof(PositionId))
                .Property(PriceSnapshotId, ShouldSerializePriceSnapshotId(), nameof(PriceSnapshotId))
                .Property(RejectReason, ShouldSerializeRejectReason(), nameof(RejectReason))
                .Property(ServerOrderId, ShouldSerializeServerOrderId(), nameof(ServerOrderId))
                .Property(SpreadBetting, ShouldSerializeSpreadBetting(), nameof(SpreadBetting))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake))
                .Property(SymbolId, nameof(SymbolId))
                .Property(Tolerance, ShouldSerializeTolerance(), nameof(Tolerance))
                .Property(TotalVolumeInUsd, ShouldSerializeTotalVolumeInUsd(), nameof(TotalVolumeInUsd))
                .Property(TraderId, nameof(TraderId))
                .Property(TradeSide, nameof(TradeSide))
                .TimestampProperty(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp))
                .Property(Volume, nameof(Volume));
        }

        /// <summary>
        /// Satisfies IStampable&lt;DateTime&gt; by handing CreateTimestamp to the helper's
        /// millisecond conversion. The stamp is therefore derived from the creation time, not from
        /// the execution time or the last-update time. A deal whose CreateTimestamp was never set
        /// passes 0 to the helper.
        /// </summary>
        public DateTime GetCreationStamp() => UnixTimeFormatHelper.GetDateTimeFromMilliseconds(CreateTimestamp);
    }
}
