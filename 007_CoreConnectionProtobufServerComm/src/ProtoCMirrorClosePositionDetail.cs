/*
 * Carries the figures reported when a mirrored position is closed, as a protobuf-net message with
 * eight required numeric fields and eight optional ones. Each optional field has a nullable
 * backing field that records whether it is present. The serializer reads the ShouldSerialize
 * methods to decide whether to write an optional field, and the Reset methods make a field absent
 * again. Log hands every value to an IProtoLogBuilder and passes a presence flag for each optional
 * field, so the builder can tell a set value from the zero fallback.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCMirrorClosePositionDetail : IExtensible, ILoggableProtoObject
{
    /// <summary>
    /// Holds fields read from the wire that this class has no member for, so protobuf-net can write
    /// them back out on re-serialization instead of dropping them. It is created only when
    /// GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Tags 1 to 8 are IsRequired, so they are written even when they hold 0. Fields are identified
    /// on the wire by tag number, so renumbering any member breaks compatibility with messages
    /// already encoded.
    /// </summary>
    [ProtoMember(1, Name = @"offsetDealTimestamp", IsRequired = true)]
    public long OffsetDealTimestamp { get; set; }

    [ProtoMember(2, Name = @"profit", IsRequired = true)]
    public long Profit { get; set; }

    [ProtoMember(3, Name = @"netProfit", IsRequired = true)]
    public long NetProfit { get; set; }

    [ProtoMember(4, Name = @"balance", IsRequired = true)]
    public long Balance { get; set; }

    [ProtoMember(5, Name = @"balanceVersion", IsRequired = true)]
    public long BalanceVersion { get; set; }

    [ProtoMember(6, Name = @"entryPrice", IsRequired = true)]
    public double EntryPrice { get; set; }

    [ProtoMember(7, Name = @"commission", IsRequired = true)]
    public long Commission { get; set; }

    [ProtoMember(8, Name = @"swap", IsRequired = true)]
    public long Swap { get; set; }

    /// <summary>
    /// Tags 9 to 16 all follow this pattern: the nullable field records presence, the getter falls
    /// back to zero, and ShouldSerialize reports presence. Example: after reading a message without
    /// tag 9, the property reads 0 and ShouldSerializeIntroducingBrokerCommission returns false.
    /// Assigning 0 makes it return true, and 0 is then written. ResetIntroducingBrokerCommission
    /// makes the field absent again.
    /// </summary>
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

    private double? __pbn__Roi;

    /// <summary>
    /// Marked obsolete, but it is still a live tag-11 member, so it is still read, written and
    /// logged when present.
    /// </summary>
    [ProtoMember(11, Name = @"roi")]
    [System.Obsolete]
    public double Roi
    {
        get => __pbn__Roi ?? 0D;
        set => __pbn__Roi = value;
    }

    public bool ShouldSerializeRoi() => __pbn__Roi != null;

    public void ResetRoi() => __pbn__Roi = null;

    private long? __pbn__MinEquity;

    [ProtoMember(12, Name = @"minEquity")]
    public long MinEquity
    {
        get => __pbn__MinEquity ?? 0L;
        set => __pbn__MinEquity = value;
    }

    public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;

    public void ResetMinEquity() => __pbn__MinEquity = null;

    private long? __pbn__MaxEquity;

    [ProtoMember(13, Name = @"maxEquity")]
    public long MaxEquity
    {
        get => __pbn__MaxEquity ?? 0L;
        set => __pbn__MaxEquity = value;
    }

    public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;

    public void ResetMaxEquity() => __pbn__MaxEquity = null;

    private uint? __pbn__MoneyDigits;

    [ProtoMember(14, Name = @"moneyDigits")]
    public uint MoneyDigits
    {
        get => __pbn__MoneyDigits ?? 0;
        set => __pbn__MoneyDigits = value;
    }

    public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;

    public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

    /// <summary>
    /// StopLoss and TakeProfit are doubles in this message, whereas ProtoOrderAction carries its
    /// StopLoss and TakeProfit as long.
    /// </summary>
    private double? __pbn__StopLoss;

    [ProtoMember(15, Name = @"stopLoss")]
    public double StopLoss
    {
        get => __pbn__StopLoss ?? 0D;
        set => __pbn__StopLoss = value;
    }

    public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;

    public void ResetStopLoss() => __pbn__StopLoss = null;

    private double? __pbn__TakeProfit;

    [ProtoMember(16, Name = @"takeProfit")]
    public double TakeProfit
    {
        get => __pbn__TakeProfit ?? 0D;
        set => __pbn__TakeProfit = value;
    }

    public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;

    public void ResetTakeProfit() => __pbn__TakeProfit = null;

    /// <summary>
    /// Values are handed over in alphabetical order of name. Balance and BalanceVersion go through
    /// SecureProperty rather than Property, and OffsetDealTimestamp goes through TimestampProperty.
    /// Only the optional members pass their ShouldSerialize result; the required ones use the
    /// overloads without a presence flag.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder
        .SecureProperty(Balance, nameof(Balance))
        .SecureProperty(BalanceVersion, nameof(BalanceVersion))
        .Property(Commission, nameof(Commission))
        .Property(EntryPrice, nameof(EntryPrice))
        .Property(IntroducingBrokerCommission, ShouldSerializeIntroducingBrokerCommission(), nameof(IntroducingBrokerCommission))
        .Property(MaxEquity, ShouldSerializeMaxEquity(), nameof(MaxEquity))
        .Property(MinEquity, ShouldSerializeMinEquity(), nameof(MinEquity))
        .Property(MirroringCommission, ShouldSerializeMirroringCommission(), nameof(MirroringCommission))
        .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
        .Property(NetProfit, nameof(NetProfit))
        .TimestampProperty(OffsetDealTimestamp, nameof(OffsetDealTimestamp))
        .Property(Profit, nameof(Profit))
        .Property(Roi, ShouldSerializeRoi(), nameof(Roi))
        .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
        .Property(Swap, nameof(Swap))
        .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit));
}
