/*
 * Defines a protobuf-net message for a closing deal. It has eight required identifiers, volumes
 * and Unix-millisecond timestamps, and three required enums with initial values. It also has a run
 * of optional numbers and strings, an optional close-position detail, and two repeated lists:
 * offset deals and additional channels. Each optional scalar follows one pattern: a nullable
 * backing field, a getter that falls back to the type's default, a ShouldSerialize method the
 * serializer checks before writing, and a Reset method that clears the value. Log sends every
 * property to the log builder alphabetically, and GetCreationStamp converts the creation time for
 * IStampable callers.
 */
using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoLightClosingDeal : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IProtoMoneyDigits
{
    /// <summary>
    /// Holds unknown fields read by protobuf-net so they are written back unchanged. The store is
    /// created only when requested with createIfMissing true.
    /// </summary>
    private IExtension? __pbn__extensionData;

    IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Tags 1 to 8 are plain auto-properties marked required. They are written on every
    /// serialization, even when they hold 0, and they have no presence methods.
    /// </summary>
    [ProtoMember(1, Name = "dealId", IsRequired = true)]
    public long DealId { get; set; }

    [ProtoMember(2, Name = "orderId", IsRequired = true)]
    public long OrderId { get; set; }

    [ProtoMember(3, Name = "positionId", IsRequired = true)]
    public long PositionId { get; set; }

    /// <summary>
    /// Volume and FilledVolume are separate required fields, and nothing here ties them together.
    /// In the sample, Volume is 700000 while FilledVolume is 0.
    /// </summary>
    [ProtoMember(4, Name = "volume", IsRequired = true)]
    public long Volume { get; set; }

    [ProtoMember(5, Name = "filledVolume", IsRequired = true)]
    public long FilledVolume { get; set; }

    [ProtoMember(6, Name = "symbolId", IsRequired = true)]
    public long SymbolId { get; set; }

    /// <summary>
    /// Creation time in Unix milliseconds. GetCreationStamp reads this value with a milliseconds
    /// converter, so storing seconds would yield a time far too early.
    /// </summary>
    [ProtoMember(7, Name = "createTimestamp", IsRequired = true)]
    public long CreateTimestamp { get; set; }

    [ProtoMember(8, Name = "executionTimestamp", IsRequired = true)]
    public long ExecutionTimestamp { get; set; }

    /// <summary>
    /// The first optional field after the required block. The getter returns 0.0 when unset, so "no
    /// price" and "price 0" differ only through ShouldSerializeExecutionPrice.
    /// </summary>
    [ProtoMember(9, Name = "executionPrice")]
    public double ExecutionPrice
    {
        get => __pbn__ExecutionPrice.GetValueOrDefault();
        set => __pbn__ExecutionPrice = value;
    }

    private double? __pbn__ExecutionPrice;
    public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;

    public void ResetExecutionPrice()
    {
        __pbn__ExecutionPrice = null;
    }

    /// <summary>
    /// The three enum fields start at BUY, FILLED and MARKET_DEAL. Because they are required, a new
    /// instance writes these values unless the caller replaces them.
    /// </summary>
    [ProtoMember(10, Name = "tradeSide", IsRequired = true)]
    public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

    [ProtoMember(11, Name = "dealStatus", IsRequired = true)]
    public ProtoDealStatus DealStatus { get; set; } = ProtoDealStatus.FILLED;

    [ProtoMember(12, Name = "dealType", IsRequired = true)]
    public ProtoDealType DealType { get; set; } = ProtoDealType.MARKET_DEAL;

    /// <summary>
    /// This and the other money fields are signed longs with presence tracking. An explicitly
    /// assigned 0 is still written, because presence, not value, decides serialization.
    /// </summary>
    [ProtoMember(13, Name = "commission")]
    public long Commission
    {
        get => __pbn__Commission.GetValueOrDefault();
        set => __pbn__Commission = value;
    }

    private long? __pbn__Commission;
    public bool ShouldSerializeCommission() => __pbn__Commission != null;

    public void ResetCommission()
    {
        __pbn__Commission = null;
    }

    /// <summary>
    /// Label, Channel and Comment share one pattern. The getter yields an empty string when unset,
    /// and assigning null through the setter returns the field to unset, just like its Reset
    /// method.
    /// </summary>
    [ProtoMember(14, Name = "label")]
    [System.ComponentModel.DefaultValue("")]
    public string Label
    {
        get => __pbn__Label ?? "";
        set => __pbn__Label = value;
    }

    private string? __pbn__Label;
    public bool ShouldSerializeLabel() => __pbn__Label != null;

    public void ResetLabel()
    {
        __pbn__Label = null;
    }

    [ProtoMember(15, Name = "channel")]
    [System.ComponentModel.DefaultValue("")]
    public string Channel
    {
        get => __pbn__Channel ?? "";
        set => __pbn__Channel = value;
    }

    private string? __pbn__Channel;
    public bool ShouldSerializeChannel() => __pbn__Channel != null;

    public void ResetChannel()
    {
        __pbn__Channel = null;
    }

    [ProtoMember(16, Name = "comment")]
    [System.ComponentModel.DefaultValue("")]
    public string Comment
    {
        get => __pbn__Comment ?? "";
        set => __pbn__Comment = value;
    }

    private string? __pbn__Comment;
    public bool ShouldSerializeComment() => __pbn__Comment != null;

    public void ResetComment()
    {
        __pbn__Comment = null;
    }

    /// <summary>
    /// An unset snapshot id reads as 0. Any other marker value must be assigned, which also makes
    /// the field present and written.
    /// </summary>
    [ProtoMember(17, Name = "priceSnapshotId")]
    public long PriceSnapshotId
    {
        get => __pbn__PriceSnapshotId.GetValueOrDefault();
        set => __pbn__PriceSnapshotId = value;
    }

    private long? __pbn__PriceSnapshotId;
    public bool ShouldSerializePriceSnapshotId() => __pbn__PriceSnapshotId != null;

    public void ResetPriceSnapshotId()
    {
        __pbn__PriceSnapshotId = null;
    }

    /// <summary>
    /// An optional rate that reads 0.0 when absent. Check ShouldSerializeBaseToUsdConversionRate
    /// before treating 0 as a real rate.
    /// </summary>
    [ProtoMember(18, Name = "baseToUsdConversionRate")]
    public double BaseToUsdConversionRate
    {
        get => __pbn__BaseToUsdConversionRate.GetValueOrDefault();
        set => __pbn__BaseToUsdConversionRate = value;
    }

    private double? __pbn__BaseToUsdConversionRate;
    public bool ShouldSerializeBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate != null;

    public void ResetBaseToUsdConversionRate()
    {
        __pbn__BaseToUsdConversionRate = null;
    }

    /// <summary>
    /// Nullable, with no presence method: null is left off the wire. Log passes it straight through
    /// without a flag.
    /// </summary>
    [ProtoMember(19, Name = "closePositionDetail")]
    public ProtoLightClosePositionDetail? ClosePositionDetail { get; set; }

    /// <summary>
    /// Each of the two commissions below is tracked on its own, separate from Commission. Setting
    /// one does not mark the others present.
    /// </summary>
    [ProtoMember(20, Name = "introducingBrokerCommission")]
    public long IntroducingBrokerCommission
    {
        get => __pbn__IntroducingBrokerCommission.GetValueOrDefault();
        set => __pbn__IntroducingBrokerCommission = value;
    }

    private long? __pbn__IntroducingBrokerCommission;
    public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;

    public void ResetIntroducingBrokerCommission()
    {
        __pbn__IntroducingBrokerCommission = null;
    }

    [ProtoMember(21, Name = "mirroringCommission")]
    public long MirroringCommission
    {
        get => __pbn__MirroringCommission.GetValueOrDefault();
        set => __pbn__MirroringCommission = value;
    }

    private long? __pbn__MirroringCommission;
    public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;

    public void ResetMirroringCommission()
    {
        __pbn__MirroringCommission = null;
    }

    /// <summary>
    /// An optional lot size. Reading it unset gives 0, so callers need ShouldSerializeLotSize
    /// before using it as a divisor.
    /// </summary>
    [ProtoMember(22, Name = "lotSize")]
    public long LotSize
    {
        get => __pbn__LotSize.GetValueOrDefault();
        set => __pbn__LotSize = value;
    }

    private long? __pbn__LotSize;
    public bool ShouldSerializeLotSize() => __pbn__LotSize != null;

    public void ResetLotSize()
    {
        __pbn__LotSize = null;
    }

    /// <summary>
    /// A signed 64-bit stake. Unset reads 0 and is not written.
    /// </summary>
    [ProtoMember(23, Name = "stake")]
    public long Stake
    {
        get => __pbn__Stake.GetValueOrDefault();
        set => __pbn__Stake = value;
    }

    private long? __pbn__Stake;
    public bool ShouldSerializeStake() => __pbn__Stake != null;

    public void ResetStake()
    {
        __pbn__Stake = null;
    }

    /// <summary>
    /// A repeated field of offset records. It is never null, is filled in place on deserialization,
    /// and writes nothing when empty.
    /// </summary>
    [ProtoMember(24, Name = "offsetDeals")]
    public List<ProtoLightOffsetDeal> OffsetDeals { get; } = [];

    /// <summary>
    /// Required by the IProtoMoneyDigits interface this class implements. It reads 0 when unset, so
    /// check ShouldSerializeMoneyDigits before relying on it.
    /// </summary>
    [ProtoMember(25, Name = "moneyDigits")]
    public uint MoneyDigits
    {
        get => __pbn__MoneyDigits.GetValueOrDefault();
        set => __pbn__MoneyDigits = value;
    }

    private uint? __pbn__MoneyDigits;
    public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;

    public void ResetMoneyDigits()
    {
        __pbn__MoneyDigits = null;
    }

    /// <summary>
    /// An optional margin rate. As with the other optional doubles, 0.0 is returned both when unset
    /// and when 0 was assigned.
    /// </summary>
    [ProtoMember(26, Name = "marginRate")]
    public double MarginRate
    {
        get => __pbn__MarginRate.GetValueOrDefault();
        set => __pbn__MarginRate = value;
    }

    private double? __pbn__MarginRate;
    public bool ShouldSerializeMarginRate() => __pbn__MarginRate != null;

    public void ResetMarginRate()
    {
        __pbn__MarginRate = null;
    }

    /// <summary>
    /// The same repeated-list pattern as OffsetDeals, written with an explicit constructor instead
    /// of a collection expression. Both give a non-null, empty list at construction.
    /// </summary>
    [ProtoMember(27, Name = "additionalChannel")]
    public List<ProtoAdditionalChannel> AdditionalChannel { get; } = new List<ProtoAdditionalChannel>();

    /// <summary>
    /// Logs the object's properties using a specified proto logger.
    /// </summary>
    /// <param name="builder">The proto logger to use for logging the object's properties.</param>
    /// <remarks>
    /// Sample:
    /// <code>
    /// {
    ///   "AdditionalChannel": ["Channel1","Channel2"],
    ///   "BaseToUsdConversionRate": 0.0,
    ///   "Channel": "Channel1",
    ///   "ClosePositionDetail": { "ProtoLightClosePositionDetail object as JSON with timestamps" },
    ///   "Comment": "",
    ///   "Commission": 0,
    ///   "CreateTimestamp": 1735689600000,
    ///   "DealId": 1,
    ///   "DealStatus": "FILLED",
    ///   "DealType": "MARKET_DEAL",
    ///   "ExecutionPrice": 1.08569,
    ///   "ExecutionTimestamp": 1735689600000,
    ///   "FilledVolume": 0,
    ///   "IntroducingBrokerCommission": 0,
    ///   "Label": "TestLabel",
    ///   "LotSize": 100000,
    ///   "MarginRate": 0.01,
    ///   "MirroringCommission": 0,
    ///   "MoneyDigits": 2,
    ///   "OffsetDeals": ["ProtoLightOffsetDeal object as JSON with timestamps"],
    ///   "OrderId": 99898,
    ///   "PositionId": 98,
    ///   "PriceSnapshotId": -1,
    ///   "Stake": 0,
    ///   "SymbolId": 473,
    ///   "TradeSide": "BUY",
    ///   "Volume": 700000
    /// }
    /// </code>
    /// </remarks>
    public void Log(IProtoLogBuilder builder)
    {
        // Properties are logged in alphabetical order by name. Every optional scalar passes its
        // ShouldSerialize flag, the two lists go through ListProperty, and both timestamps go
        // through TimestampProperty. Keeping this order when adding a field keeps log output
        // consistent with the sample.
        builder.ListProperty(AdditionalChannel, nameof(AdditionalChannel))
            .Property(BaseToUsdConversionRate, ShouldSerializeBaseToUsdConversionRate(),
                nameof(BaseToUsdConversionRate))
            .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
            .Property(ClosePositionDetail, nameof(ClosePositionDetail))
            .Property(Comment, ShouldSerializeComment(), nameof(Comment))
            .Property(Commission, ShouldSerializeCommission(), nameof(Commission))
            .TimestampProperty(CreateTimestamp, nameof(CreateTimestamp))
            .Property(DealId, nameof(DealId))
            .Property(DealStatus, nameof(DealStatus))
            .Property(DealType, nameof(DealType))
            .Property(ExecutionPrice, ShouldSerializeExecutionPrice(), nameof(ExecutionPrice))
            .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
            .Property(FilledVolume, nameof(FilledVolume))
            .Property(IntroducingBrokerCommission, ShouldSerializeIntroducingBrokerCommission(),
                nameof(IntroducingBrokerCommission))
            .Property(Label, ShouldSerializeLabel(), nameof(Label))
            .Property(LotSize, ShouldSerializeLotSize(), nameof(LotSize))
            .Property(MarginRate, ShouldSerializeMarginRate(), nameof(MarginRate))
            .Property(MirroringCommission, ShouldSerializeMirroringCommission(), nameof(MirroringCommission))
            .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
            .ListProperty(OffsetDeals, nameof(OffsetDeals))
            .Property(OrderId, nameof(OrderId))
            .Property(PositionId, nameof(PositionId))
            .Property(PriceSnapshotId, ShouldSerializePriceSnapshotId(), nameof(PriceSnapshotId))
            .Property(Stake, ShouldSerializeStake(), nameof(Stake))
            .Property(SymbolId, nameof(SymbolId))
            .Property(TradeSide, nameof(TradeSide))
            .Property(Volume, nameof(Volume));
    }

    /// <summary>
    /// Gets the creation timestamp of the closing deal.
    /// </summary>
    /// <returns>The creation timestamp as a <see cref="DateTime"/> object.</returns>
    public DateTime GetCreationStamp()
    {
        // CreateTimestamp is read as milliseconds. For example, 1735689600000 becomes 1735689600
        // seconds after the Unix epoch. Nothing here guards a 0 value, which is converted like any
        // other.
        return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(CreateTimestamp);
    }
}
