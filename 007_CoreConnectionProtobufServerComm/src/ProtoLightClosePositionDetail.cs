/*
 * Carries the figures for a closed position in a lighter protobuf-net message. Only entry price,
 * profit, swap, commission and balance are required; the other thirteen fields are optional, each
 * with a nullable backing field. Unlike ProtoCMirrorClosePositionDetail, BalanceVersion and
 * OffsetDealTimestamp are optional here, and the message adds a conversion rate, closed volume and
 * stake, and several fee fields. The serializer checks each ShouldSerialize method to decide
 * whether to write a field, the Reset methods make a field absent, and Log forwards every value
 * with its presence flag to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

/// <summary>
/// Also implements IProtoMoneyDigits, which the mirror close detail does not.
/// </summary>
[ProtoContract]
public class ProtoLightClosePositionDetail : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
{
    /// <summary>
    /// Keeps unknown wire fields attached to the instance so they survive a read-then-write cycle
    /// through protobuf-net. It stays unset until GetExtensionObject asks for it with
    /// createIfMissing true.
    /// </summary>
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Tags 1 to 5 carry IsRequired, so they are always emitted, zero included. The wire format
    /// identifies fields by number and not by name, so these tag numbers must stay fixed.
    /// </summary>
    [ProtoMember(1, Name = @"entryPrice", IsRequired = true)]
    public double EntryPrice { get; set; }

    [ProtoMember(2, Name = @"profit", IsRequired = true)]
    public long Profit { get; set; }

    [ProtoMember(3, Name = @"swap", IsRequired = true)]
    public long Swap { get; set; }

    [ProtoMember(4, Name = @"commission", IsRequired = true)]
    public long Commission { get; set; }

    [ProtoMember(5, Name = @"balance", IsRequired = true)]
    public long Balance { get; set; }

    /// <summary>
    /// Reads as 0 when absent, and through the property alone that is indistinguishable from an
    /// explicit 0. ShouldSerializeQuoteToDepositConversionRate is the only way to tell the two
    /// apart.
    /// </summary>
    private double? __pbn__QuoteToDepositConversionRate;

    [ProtoMember(6, Name = @"quoteToDepositConversionRate")]
    public double QuoteToDepositConversionRate
    {
        get => __pbn__QuoteToDepositConversionRate ?? 0D;
        set => __pbn__QuoteToDepositConversionRate = value;
    }

    public bool ShouldSerializeQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate != null;

    public void ResetQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate = null;

    private long? __pbn__ClosedVolume;

    [ProtoMember(7, Name = @"closedVolume")]
    public long ClosedVolume
    {
        get => __pbn__ClosedVolume ?? 0L;
        set => __pbn__ClosedVolume = value;
    }

    public bool ShouldSerializeClosedVolume() => __pbn__ClosedVolume != null;

    public void ResetClosedVolume() => __pbn__ClosedVolume = null;

    /// <summary>
    /// Optional here, unlike the required BalanceVersion in ProtoCMirrorClosePositionDetail. An
    /// unset value therefore reads 0 and, since ShouldSerializeBalanceVersion returns false, is
    /// left off the wire.
    /// </summary>
    private long? __pbn__BalanceVersion;

    [ProtoMember(8, Name = @"balanceVersion")]
    public long BalanceVersion
    {
        get => __pbn__BalanceVersion ?? 0L;
        set => __pbn__BalanceVersion = value;
    }

    public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;

    public void ResetBalanceVersion() => __pbn__BalanceVersion = null;

    private long? __pbn__IntroducingBrokerCommission;

    [ProtoMember(9, Name = @"introducingBrokerCommission")]
    public long IntroducingBrokerCommission
    {
        get => __pbn__IntroducingBrokerCommission ?? 0L;
        set => __pbn__IntroducingBrokerCommission = value;
    }

    public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;

    public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;

    private long? __pbn__MirroringCommission;

    [ProtoMember(10, Name = @"mirroringCommission")]
    public long MirroringCommission
    {
        get => __pbn__MirroringCommission ?? 0L;
        set => __pbn__MirroringCommission = value;
    }

    public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;

    public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

    private long? __pbn__MinEquity;

    [ProtoMember(11, Name = @"minEquity")]
    public long MinEquity
    {
        get => __pbn__MinEquity ?? 0L;
        set => __pbn__MinEquity = value;
    }

    public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;

    public void ResetMinEquity() => __pbn__MinEquity = null;

    private long? __pbn__MaxEquity;

    [ProtoMember(12, Name = @"maxEquity")]
    public long MaxEquity
    {
        get => __pbn__MaxEquity ?? 0L;
        set => __pbn__MaxEquity = value;
    }

    public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;

    public void ResetMaxEquity() => __pbn__MaxEquity = null;

    /// <summary>
    /// Also optional in this message, so Log uses the TimestampProperty overload that takes the
    /// presence flag as well.
    /// </summary>
    private long? __pbn__OffsetDealTimestamp;

    [ProtoMember(13, Name = @"offsetDealTimestamp")]
    public long OffsetDealTimestamp
    {
        get => __pbn__OffsetDealTimestamp ?? 0L;
        set => __pbn__OffsetDealTimestamp = value;
    }

    public bool ShouldSerializeOffsetDealTimestamp() => __pbn__OffsetDealTimestamp != null;

    public void ResetOffsetDealTimestamp() => __pbn__OffsetDealTimestamp = null;

    /// <summary>
    /// EarlyExitFee and PerformanceFee are marked obsolete but keep tags 14 and 15. They still
    /// round-trip and are logged whenever present.
    /// </summary>
    private long? __pbn__EarlyExitFee;

    [ProtoMember(14, Name = @"earlyExitFee")]
    [System.Obsolete]
    public long EarlyExitFee
    {
        get => __pbn__EarlyExitFee ?? 0L;
        set => __pbn__EarlyExitFee = value;
    }

    public bool ShouldSerializeEarlyExitFee() => __pbn__EarlyExitFee != null;

    public void ResetEarlyExitFee() => __pbn__EarlyExitFee = null;

    private long? __pbn__PerformanceFee;

    [ProtoMember(15, Name = @"performanceFee")]
    [System.Obsolete]
    public long PerformanceFee
    {
        get => __pbn__PerformanceFee ?? 0L;
        set => __pbn__PerformanceFee = value;
    }

    public bool ShouldSerializePerformanceFee() => __pbn__PerformanceFee != null;

    public void ResetPerformanceFee() => __pbn__PerformanceFee = null;

    private long? __pbn__ClosedStake;

    [ProtoMember(16, Name = @"closedStake")]
    public long ClosedStake
    {
        get => __pbn__ClosedStake ?? 0L;
        set => __pbn__ClosedStake = value;
    }

    public bool ShouldSerializeClosedStake() => __pbn__ClosedStake != null;

    public void ResetClosedStake() => __pbn__ClosedStake = null;

    /// <summary>
    /// Tag 17. Because the getter falls back to 0, an unset digit count reads the same as an
    /// explicit 0.
    /// </summary>
    private uint? __pbn__MoneyDigits;

    [ProtoMember(17, Name = @"moneyDigits")]
    public uint MoneyDigits
    {
        get => __pbn__MoneyDigits ?? 0;
        set => __pbn__MoneyDigits = value;
    }

    public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;

    public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

    /// <summary>
    /// Works like every optional field here: setting any value, 0 included, marks the tag present
    /// until ResetPnlConversionFee clears it.
    /// </summary>
    private long? __pbn__PnlConversionFee;

    [ProtoMember(18, Name = @"pnlConversionFee")]
    public long PnlConversionFee
    {
        get => __pbn__PnlConversionFee ?? 0L;
        set => __pbn__PnlConversionFee = value;
    }

    public bool ShouldSerializePnlConversionFee() => __pbn__PnlConversionFee != null;

    public void ResetPnlConversionFee() => __pbn__PnlConversionFee = null;

    /// <summary>
    /// Names are emitted in alphabetical order. Balance and BalanceVersion are routed through
    /// SecureProperty, and BalanceVersion carries its presence flag because it is optional in this
    /// message. The five required members use overloads without a flag.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder
        .SecureProperty(Balance, nameof(Balance))
        .SecureProperty(BalanceVersion, ShouldSerializeBalanceVersion(), nameof(BalanceVersion))
        .Property(ClosedStake, ShouldSerializeClosedStake(), nameof(ClosedStake))
        .Property(ClosedVolume, ShouldSerializeClosedVolume(), nameof(ClosedVolume))
        .Property(Commission, nameof(Commission))
        .Property(EarlyExitFee, ShouldSerializeEarlyExitFee(), nameof(EarlyExitFee))
        .Property(EntryPrice, nameof(EntryPrice))
        .Property(IntroducingBrokerCommission, ShouldSerializeIntroducingBrokerCommission(), nameof(IntroducingBrokerCommission))
        .Property(MaxEquity, ShouldSerializeMaxEquity(), nameof(MaxEquity))
        .Property(MinEquity, ShouldSerializeMinEquity(), nameof(MinEquity))
        .Property(MirroringCommission, ShouldSerializeMirroringCommission(), nameof(MirroringCommission))
        .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
        .TimestampProperty(OffsetDealTimestamp, ShouldSerializeOffsetDealTimestamp(), nameof(OffsetDealTimestamp))
        .Property(PerformanceFee, ShouldSerializePerformanceFee(), nameof(PerformanceFee))
        .Property(PnlConversionFee, ShouldSerializePnlConversionFee(), nameof(PnlConversionFee))
        .Property(Profit, nameof(Profit))
        .Property(QuoteToDepositConversionRate, ShouldSerializeQuoteToDepositConversionRate(), nameof(QuoteToDepositConversionRate))
        .Property(Swap, nameof(Swap));
}
