/*
 * Records one deal's volume, execution time and commission amounts as a protobuf-net message. It
 * exposes the deal as IId through DealId and as IStampable through its execution time. Nine fields
 * are required and always written. Rebate and MoneyDigits are optional: their nullable backing
 * fields mean they are written only after assignment, and they read as 0 when absent.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoIntroducingBrokerDeal : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IId, IProtoMoneyDigits
{
    private IExtension _extensionData;
    private long? _rebate;
    private uint? _moneyDigits;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"dealId")]
    public long DealId { get; set; }

    [ProtoMember(2, IsRequired = true, Name = @"login")]
    public long Login { get; set; }

    [ProtoMember(3, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

    [ProtoMember(4, IsRequired = true, Name = @"filledVolume")]
    public long FilledVolume { get; set; }

    [ProtoMember(5, IsRequired = true, Name = @"executionTimestamp")]
    public long ExecutionTimestamp { get; set; }

    [ProtoMember(6, IsRequired = true, Name = @"introducingBrokerCommission")]
    public long IntroducingBrokerCommission { get; set; }

    [ProtoMember(7, IsRequired = true, Name = @"pocketCommission")]
    public long PocketCommission { get; set; }

    [ProtoMember(8, IsRequired = true, Name = @"pocketMarkup")]
    public long PocketMarkup { get; set; }

    [ProtoMember(9, IsRequired = true, Name = @"ibCommissionsPaid")]
    public bool IbCommissionsPaid { get; set; }

    [ProtoMember(10, Name = @"rebate")]
    public long Rebate
    {
        get { return _rebate.GetValueOrDefault(); }
        set { _rebate = value; }
    }

    /// <summary>
    /// protobuf-net reads this before writing field 10. It is true after any assignment, including
    /// Rebate = 0, and false again after ResetRebate.
    /// </summary>
    public bool ShouldSerializeRebate()
    {
        return _rebate.HasValue;
    }

    public void ResetRebate()
    {
        _rebate = null;
    }

    [ProtoMember(11, Name = @"moneyDigits")]
    public uint MoneyDigits
    {
        get { return _moneyDigits.GetValueOrDefault(); }
        set { _moneyDigits = value; }
    }

    public bool ShouldSerializeMoneyDigits()
    {
        return _moneyDigits.HasValue;
    }

    /// <summary>
    /// Makes MoneyDigits absent, so field 11 is left off the wire and the getter returns 0.
    /// </summary>
    public void ResetMoneyDigits()
    {
        _moneyDigits = null;
    }

    /// <summary>
    /// DealId is required, so a deserialized deal always carries it; a sender that wrote 0 yields
    /// an id of 0.
    /// </summary>
    public long GetId()
    {
        return DealId;
    }

    public void Log(IProtoLogBuilder protoLogger)
    {
        // Logs all eleven fields in one chain. Only Rebate and MoneyDigits pass presence flags, so
        // the builder can tell an unset 0 from an assigned 0 for those two.
        protoLogger.Property(DealId, "DealId").Property(ExecutionTimestamp, "ExecutionTimestamp").Property(FilledVolume, "FilledVolume").Property(IbCommissionsPaid, "IbCommissionsPaid").Property(IntroducingBrokerCommission, "IntroducingBrokerCommission").Property(PocketCommission, "PocketCommission").Property(PocketMarkup, "PocketMarkup").Property(SymbolId, "SymbolId").Property(Login, "Login").Property(Rebate, ShouldSerializeRebate(), "Rebate").Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits");

    }

    /// <summary>
    /// There is no separate creation field: the execution time serves as the stamp, read as
    /// milliseconds through UnixTimeFormatHelper.
    /// </summary>
    public DateTime GetCreationStamp()
    {
        return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ExecutionTimestamp);
    }
}
