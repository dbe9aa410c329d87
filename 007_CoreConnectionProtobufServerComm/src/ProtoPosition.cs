/*
 * Holds one trading position as a protobuf-net message contract, with identifiers, trade data,
 * status, prices, fees and margin figures. Required members are plain auto-properties that are
 * always written. Each optional member keeps a nullable backing field, so "never set" can be told
 * apart from a value equal to the default. protobuf-net calls the matching ShouldSerialize method
 * to decide whether to write that field, and the Reset method clears it again. Log reports every
 * member together with its presence flag. GetCreationStamp derives a DateTime from the nested
 * trade data's open time.
 */
namespace Core.Connection.Protobuf.Server.Common {
  using System;
  using global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract()]
  public class ProtoPosition : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Framework.Extension.Connection.IStampable<global::System.DateTime>, Core.Connection.Protobuf.Server.Interfaces.IProtoObjectWithUtcLastUpdateTimestamp, Core.Connection.Protobuf.Common.IProtoMoneyDigits {
    /// <summary>
    /// Storage for fields that protobuf-net reads but does not map to a member, so they survive a
    /// read and re-write. It is created lazily by Extensible.GetExtensionObject only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Required members have no presence tracking and are always serialized, so a position left at
    /// 0 here still writes field 1 with value 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"positionId")]
    public long PositionId { get; set; }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"tradeData")]
    public ProtoTradeData TradeData { get; set; }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"positionStatus")]
    public ProtoPositionStatus PositionStatus { get; set; } = ProtoPositionStatus.POSITION_STATUS_OPEN;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"swap")]
    public long Swap { get; set; }

    /// <summary>
    /// Null means the price was never supplied. The getter still returns 0.0 in that case, so
    /// reading Price alone cannot tell "absent" from "zero". Example: a fresh object reads Price as
    /// 0 and ShouldSerializePrice is false, so field 6 is skipped. After Price = 0 it still reads
    /// 0, but ShouldSerializePrice is true and field 6 is written.
    /// </summary>
    private double? __pbn__Price;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"price")]
    public double Price
    {
      get { return __pbn__Price ?? default; }
      set { __pbn__Price = value; }
    }
    /// <summary>
    /// protobuf-net looks up this method by name when serializing. Renaming the property without
    /// renaming this method would leave the field's presence untracked.
    /// </summary>
    public bool ShouldSerializePrice() => __pbn__Price != null;
    /// <summary>
    /// Returns Price to the absent state. Assigning 0 instead would still mark it as present.
    /// </summary>
    public void ResetPrice() => __pbn__Price = null;


    private double? __pbn__StopLoss;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"stopLoss")]
    public double StopLoss
    {
      get { return __pbn__StopLoss ?? default; }
      set { __pbn__StopLoss = value; }
    }

    public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
    public void ResetStopLoss() => __pbn__StopLoss = null;
    
    private double? __pbn__TakeProfit;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"takeProfit")]
    public double TakeProfit
    {
      get { return __pbn__TakeProfit ?? default; }
      set { __pbn__TakeProfit = value; }
    }

    public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
    public void ResetTakeProfit() => __pbn__TakeProfit = null;

    /// <summary>
    /// Stored as a raw long. Log passes it to TimestampProperty rather than Property, so the log
    /// builder treats it as a time value.
    /// </summary>
    private long? __pbn__UtcLastUpdateTimestamp;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"utcLastUpdateTimestamp")]
    public long UtcLastUpdateTimestamp
    {
      get { return __pbn__UtcLastUpdateTimestamp ?? default; }
      set { __pbn__UtcLastUpdateTimestamp = value; }
    }
    public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
    public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

    /// <summary>
    /// Unlike the numeric members, an unset book type reads as BOOK_A rather than the enum's zero
    /// value. The DefaultValue attribute states the same default to protobuf-net.
    /// </summary>
    private ProtoBookType? __pbn__BookType;
    [global::System.ComponentModel.DefaultValue(ProtoBookType.BOOK_A)]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"bookType")]
    public ProtoBookType BookType
    {
      // Example: after ResetBookType the getter yields BOOK_A while ShouldSerializeBookType is
      // false, so nothing is written for field 11.
      get => __pbn__BookType ?? ProtoBookType.BOOK_A;
      set => __pbn__BookType = value;
    }
    public bool ShouldSerializeBookType() => __pbn__BookType != null;
    public void ResetBookType() => __pbn__BookType = null;

    private int? __pbn__Leverage;
    /// <summary>
    /// Still fully serialized and logged like the other optional members; the Obsolete attribute
    /// only marks it for callers.
    /// </summary>
    [global::System.Obsolete]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"leverage")]
    public int Leverage
    {
      get { return __pbn__Leverage ?? default; }
      set { __pbn__Leverage = value; }
    }
    public bool ShouldSerializeLeverage() => __pbn__Leverage != null;
    public void ResetLeverage() => __pbn__Leverage = null;
    
    private long? __pbn__Commission;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"commission")]
    public long Commission
    {
      get { return __pbn__Commission ?? default; }
      set { __pbn__Commission = value; }
    }
    public bool ShouldSerializeCommission() => __pbn__Commission != null;
    public void ResetCommission() => __pbn__Commission = null;

    private double? __pbn__MarginRate;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"marginRate")]
    public double MarginRate
    {
      get { return __pbn__MarginRate ?? default; }
      set { __pbn__MarginRate = value; }
    }
    public bool ShouldSerializeMarginRate() => __pbn__MarginRate != null;
    public void ResetMarginRate() => __pbn__MarginRate = null;
    
    private long? __pbn__IntroducingBrokerCommission;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"introducingBrokerCommission")]
    public long IntroducingBrokerCommission
    {
      get { return __pbn__IntroducingBrokerCommission ?? default; }
      set { __pbn__IntroducingBrokerCommission = value; }
    }
    public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;
    public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;

    private long? __pbn__PocketCommission;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"pocketCommission")]
    public long PocketCommission
    {
      get { return __pbn__PocketCommission ?? default; }
      set { __pbn__PocketCommission = value; }
    }
    public bool ShouldSerializePocketCommission() => __pbn__PocketCommission != null;
    public void ResetPocketCommission() => __pbn__PocketCommission = null;

    private long? __pbn__PocketMarkup;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"pocketMarkup")]
    public long PocketMarkup
    {
      get { return __pbn__PocketMarkup ?? default; }
      set { __pbn__PocketMarkup = value; }
    }
    public bool ShouldSerializePocketMarkup() => __pbn__PocketMarkup != null;
    public void ResetPocketMarkup() => __pbn__PocketMarkup = null;

    private long? __pbn__FairPerformanceFees;
    [global::System.Obsolete]
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"fairPerformanceFees")]
    public long FairPerformanceFees
    {
      get { return __pbn__FairPerformanceFees ?? default; }
      set { __pbn__FairPerformanceFees = value; }
    }

    public bool ShouldSerializeFairPerformanceFees() => __pbn__FairPerformanceFees != null;
    public void ResetFairPerformanceFees() => __pbn__FairPerformanceFees = null;

    private long? __pbn__MirroringCommission;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"mirroringCommission")]
    public long MirroringCommission
    {
      get { return __pbn__MirroringCommission ?? default; }
      set { __pbn__MirroringCommission = value; }
    }
    public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
    public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

    private bool? __pbn__GuaranteedStopLoss;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"guaranteedStopLoss")]
    public bool GuaranteedStopLoss
    {
      get { return __pbn__GuaranteedStopLoss ?? default; }
      set { __pbn__GuaranteedStopLoss = value; }
    }
    public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
    public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

    /// <summary>
    /// Unsigned, so a negative margin cannot be represented here, and a missing value reads as 0.
    /// </summary>
    private ulong? __pbn__UsedMargin;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"usedMargin")]
    public ulong UsedMargin
    {
      get { return __pbn__UsedMargin ?? default; }
      set { __pbn__UsedMargin = value; }
    }
    
    public bool ShouldSerializeUsedMargin() => __pbn__UsedMargin != null;
    public void ResetUsedMargin() => __pbn__UsedMargin = null;

    private bool? __pbn__TrailingStopLoss;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"trailingStopLoss")]
    public bool TrailingStopLoss
    {
      get { return __pbn__TrailingStopLoss ?? default; }
      set { __pbn__TrailingStopLoss = value; }
    }
    public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
    public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
    
    /// <summary>
    /// Same pattern as BookType: when unset the getter yields TRADE and field 25 is not written.
    /// </summary>
    private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
    [global::System.ComponentModel.DefaultValue(ProtoOrderTriggerMethod.TRADE)]
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"stopLossTriggerMethod")]
    public ProtoOrderTriggerMethod StopLossTriggerMethod
    {
      get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
      set => __pbn__StopLossTriggerMethod = value;
    }
    public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
    public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
    
    private uint? __pbn__LeverageInCents;
    [global::System.Obsolete]
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"leverageInCents")]
    public uint LeverageInCents
    {
      get { return __pbn__LeverageInCents ?? default; }
      set { __pbn__LeverageInCents = value; }
    }
    public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
    public void ResetLeverageInCents() => __pbn__LeverageInCents = null;
    
    private long? __pbn__HighWaterMark;
    [global::System.Obsolete]
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"highWaterMark")]
    public long HighWaterMark
    {
      get { return __pbn__HighWaterMark ?? default; }
      set { __pbn__HighWaterMark = value; }
    }
    public bool ShouldSerializeHighWaterMark() => __pbn__HighWaterMark != null;
    public void ResetHighWaterMark() => __pbn__HighWaterMark = null;

    private long? __pbn__PerformanceFee;
    [global::System.Obsolete]
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"performanceFee")]
    public long PerformanceFee
    {
      get { return __pbn__PerformanceFee ?? default; }
      set { __pbn__PerformanceFee = value; }
    }
    public bool ShouldSerializePerformanceFee() => __pbn__PerformanceFee != null;
    public void ResetPerformanceFee() => __pbn__PerformanceFee = null;
    
    /// <summary>
    /// Exposed through the money-digits interface the class implements. An unset value reads as 0
    /// and cannot be told from an explicit 0 without ShouldSerializeMoneyDigits.
    /// </summary>
    private uint? __pbn__MoneyDigits;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"moneyDigits")]
    public uint MoneyDigits
    {
      get { return __pbn__MoneyDigits ?? default; }
      set { __pbn__MoneyDigits = value; }
    }
    public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
    public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

    private int? __pbn__PnlConversionFeeRate;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"pnlConversionFeeRate")]
    public int PnlConversionFeeRate
    {
      get { return __pbn__PnlConversionFeeRate ?? default; }
      set { __pbn__PnlConversionFeeRate = value; }
    }
    public bool ShouldSerializePnlConversionFeeRate() => __pbn__PnlConversionFeeRate != null;
    public void ResetPnlConversionFeeRate() => __pbn__PnlConversionFeeRate = null;

    /// <summary>
    /// Feeds every member to the builder in alphabetical order. For optional members it also passes
    /// the ShouldSerialize result, so the builder can tell an absent field from a default one.
    /// Required members (PositionId, PositionStatus, Swap, TradeData) go through the two-argument
    /// overload with no presence flag.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
            // The chained calls rely on each builder method returning a builder. Adding a member
            // to the contract needs a matching call here, or that member will be missing from the
            // log.
            builder.Property(BookType,ShouldSerializeBookType(),nameof(BookType))
                .Property(Commission,ShouldSerializeCommission(),nameof(Commission))
                .Property(FairPerformanceFees,ShouldSerializeFairPerformanceFees(),nameof(FairPerformanceFees))
                .Property(GuaranteedStopLoss,ShouldSerializeGuaranteedStopLoss(),nameof(GuaranteedStopLoss))
                .Property(HighWaterMark,ShouldSerializeHighWaterMark(),nameof(HighWaterMark))
                .Property(IntroducingBrokerCommission,ShouldSerializeIntroducingBrokerCommission(),nameof(IntroducingBrokerCommission))
                .Property(Leverage,ShouldSerializeLeverage(),nameof(Leverage))
                .Property(LeverageInCents,ShouldSerializeLeverageInCents(),nameof(LeverageInCents))
                .Property(MarginRate,ShouldSerializeMarginRate(),nameof(MarginRate))
                .Property(MirroringCommission,ShouldSerializeMirroringCommission(),nameof(MirroringCommission))
                .Property(MoneyDigits,ShouldSerializeMoneyDigits(),nameof(MoneyDigits))
                .Property(PerformanceFee,ShouldSerializePerformanceFee(),nameof(PerformanceFee))
                .Property(PnlConversionFeeRate,ShouldSerializePnlConversionFeeRate(),nameof(PnlConversionFeeRate))
                .Property(PocketCommission,ShouldSerializePocketCommission(),nameof(PocketCommission))
                .Property(PocketMarkup,ShouldSerializePocketMarkup(),nameof(PocketMarkup))
                .Property(PositionId,nameof(PositionId))
                .Property(PositionStatus,nameof(PositionStatus))
                .Property(Price,ShouldSerializePrice(),nameof(Price))
                .Property(StopLoss,ShouldSerializeStopLoss(),nameof(StopLoss))
                .Property(StopLossTriggerMethod,ShouldSerializeStopLossTriggerMethod(),nameof(StopLossTriggerMethod))
                .Property(Swap,nameof(Swap))
                .Property(TakeProfit,ShouldSerializeTakeProfit(),nameof(TakeProfit))
                .Property(TradeData,nameof(TradeData))
                .Property(TrailingStopLoss,ShouldSerializeTrailingStopLoss(),nameof(TrailingStopLoss))
                .Property(UsedMargin,ShouldSerializeUsedMargin(),nameof(UsedMargin))
                .TimestampProperty(UtcLastUpdateTimestamp,ShouldSerializeUtcLastUpdateTimestamp(),nameof(UtcLastUpdateTimestamp));
    }
    /// <summary>
    /// Builds the creation stamp for the stampable interface from the trade's open time in
    /// milliseconds. TradeData must be set first, because a null TradeData throws
    /// NullReferenceException here.
    /// </summary>
    public global::System.DateTime GetCreationStamp()
    {
        // When OpenTimestamp was never set, its getter returns 0 and that 0 is what reaches the
        // helper.
        return global::Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(TradeData.OpenTimestamp);
    }
  }
}
