/*
 * Describes one introduced trader account as a protobuf-net message and exposes it through IId,
 * IStampable<DateTime> and IProtoMoneyDigits. Six fields are required and always written. Each of
 * the eleven optional scalar fields keeps a nullable backing field: protobuf-net's
 * ShouldSerializeX convention writes it only once it is assigned, and ResetX makes it absent
 * again. Getters turn absence into 0, false or "", so a caller who must tell unset from zero
 * checks ShouldSerializeX.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoIntroducedTrader : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IId, IProtoMoneyDigits
{
    /// <summary>
    /// Keeps unknown wire fields met during deserialization so they are written back out.
    /// GetExtensionObject creates it only when asked to.
    /// </summary>
    private IExtension _extensionData;
    /// <summary>
    /// Null means never set or reset. For example, an unset _rankId reads as RankId == 0 while
    /// ShouldSerializeRankId() returns false.
    /// </summary>
    private long? _lastLoginDate;
    private long? _traderId;
    private int? _rebateRate;
    private string _name;
    private string _phone;
    private string _email;
    private bool? _introducingBroker;
    private int? _rankId;
    private long? _monthlyVolumeInUsd;
    private long? _groupMonthlyVolumeInUsd;
    private uint? _moneyDigits;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"login")]
    public long Login { get; set; }

    [ProtoMember(2, IsRequired = true, Name = @"creationDate")]
    public long CreationDate { get; set; }

    [ProtoMember(3, Name = @"lastLoginDate")]
    public long LastLoginDate
    {
        get { return _lastLoginDate.GetValueOrDefault(); }
        set { _lastLoginDate = value; }
    }

    /// <summary>
    /// protobuf-net calls this by naming convention before writing field 3. Any assignment, even 0,
    /// makes it true, so the field is emitted.
    /// </summary>
    public bool ShouldSerializeLastLoginDate()
    {
        return _lastLoginDate.HasValue;
    }

    /// <summary>
    /// Makes field 3 absent again: it is left off the wire and reads back as 0.
    /// </summary>
    public void ResetLastLoginDate()
    {
        _lastLoginDate = null;
    }

    [ProtoMember(4, IsRequired = true, Name = @"balance")]
    public long Balance { get; set; }

    [ProtoMember(5, IsRequired = true, Name = @"balanceVersion")]
    public long BalanceVersion { get; set; }

    [ProtoMember(6, IsRequired = true, Name = @"depositCurrency")]
    public string DepositCurrency { get; set; }

    /// <summary>
    /// Optional, yet GetId returns it, so an account without a TraderId reports an id of 0.
    /// </summary>
    [ProtoMember(7, Name = @"traderId")]
    public long TraderId
    {
        get { return _traderId.GetValueOrDefault(); }
        set { _traderId = value; }
    }

    public bool ShouldSerializeTraderId()
    {
        return _traderId.HasValue;
    }

    public void ResetTraderId()
    {
        _traderId = null;
    }

    [ProtoMember(8, Name = @"rebateRate")]
    public int RebateRate
    {
        get { return _rebateRate.GetValueOrDefault(); }
        set { _rebateRate = value; }
    }

    public bool ShouldSerializeRebateRate()
    {
        return _rebateRate.HasValue;
    }

    public void ResetRebateRate()
    {
        _rebateRate = null;
    }

    [ProtoMember(9, Name = @"name")]
    [DefaultValue("")]
    public string Name
    {
        get { return _name ?? ""; }
        set { _name = value; }
    }

    public bool ShouldSerializeName()
    {
        return _name != null;
    }

    public void ResetName()
    {
        _name = null;
    }

    [ProtoMember(10, Name = @"phone")]
    [DefaultValue("")]
    public string Phone
    {
        get { return _phone ?? ""; }
        set { _phone = value; }
    }

    public bool ShouldSerializePhone()
    {
        return _phone != null;
    }

    public void ResetPhone()
    {
        _phone = null;
    }

    [ProtoMember(11, Name = @"email")]
    [DefaultValue("")]
    public string Email
    {
        get { return _email ?? ""; }
        set { _email = value; }
    }

    public bool ShouldSerializeEmail()
    {
        return _email != null;
    }

    public void ResetEmail()
    {
        _email = null;
    }

    [ProtoMember(12, Name = @"introducingBroker")]
    public bool IntroducingBroker
    {
        get { return _introducingBroker.GetValueOrDefault(); }
        set { _introducingBroker = value; }
    }

    public bool ShouldSerializeIntroducingBroker()
    {
        return _introducingBroker.HasValue;
    }

    public void ResetIntroducingBroker()
    {
        _introducingBroker = null;
    }

    [ProtoMember(13, Name = @"rankId")]
    public int RankId
    {
        get { return _rankId.GetValueOrDefault(); }
        set { _rankId = value; }
    }

    public bool ShouldSerializeRankId()
    {
        return _rankId.HasValue;
    }

    public void ResetRankId()
    {
        _rankId = null;
    }

    [ProtoMember(14, Name = @"rank")]
    public List<ProtoTraderRank> Rank { get; } = new List<ProtoTraderRank>();

    [ProtoMember(15, Name = @"monthlyVolumeInUsd")]
    public long MonthlyVolumeInUsd
    {
        get { return _monthlyVolumeInUsd.GetValueOrDefault(); }
        set { _monthlyVolumeInUsd = value; }
    }

    public bool ShouldSerializeMonthlyVolumeInUsd()
    {
        return _monthlyVolumeInUsd.HasValue;
    }

    public void ResetMonthlyVolumeInUsd()
    {
        _monthlyVolumeInUsd = null;
    }

    [ProtoMember(16, Name = @"groupMonthlyVolumeInUsd")]
    public long GroupMonthlyVolumeInUsd
    {
        get { return _groupMonthlyVolumeInUsd.GetValueOrDefault(); }
        set { _groupMonthlyVolumeInUsd = value; }
    }

    public bool ShouldSerializeGroupMonthlyVolumeInUsd()
    {
        return _groupMonthlyVolumeInUsd.HasValue;
    }

    public void ResetGroupMonthlyVolumeInUsd()
    {
        _groupMonthlyVolumeInUsd = null;
    }

    [ProtoMember(17, IsRequired = true, Name = @"ibBonus")]
    public long IbBonus { get; set; }

    /// <summary>
    /// Reads 0 when absent. Callers that use IProtoMoneyDigits need ShouldSerializeMoneyDigits to
    /// tell this apart from an explicit 0.
    /// </summary>
    [ProtoMember(18, Name = @"moneyDigits")]
    public uint MoneyDigits
    {
        get { return _moneyDigits.GetValueOrDefault(); }
        set { _moneyDigits = value; }
    }

    public bool ShouldSerializeMoneyDigits()
    {
        return _moneyDigits.HasValue;
    }

    public void ResetMoneyDigits()
    {
        _moneyDigits = null;
    }

    public void Log(IProtoLogBuilder builder)
    {
        // Balance, BalanceVersion and Email go through SecureProperty instead of Property. Each
        // optional field also passes its ShouldSerialize result, so the builder knows whether the
        // value was set.
        builder.SecureProperty(Balance, "Balance");
        builder.SecureProperty(BalanceVersion, "BalanceVersion");
        builder.Property(CreationDate, "CreationDate");
		builder.Property(DepositCurrency, "DepositCurrency");
		builder.SecureProperty(Email, ShouldSerializeEmail(), "Email");
		builder.Property(GroupMonthlyVolumeInUsd, ShouldSerializeGroupMonthlyVolumeInUsd(), "GroupMonthlyVolumeInUsd");
		builder.Property(IbBonus, "IbBonus");
		builder.Property(IntroducingBroker, ShouldSerializeIntroducingBroker(), "IntroducingBroker");
		builder.Property(LastLoginDate, ShouldSerializeLastLoginDate(), "LastLoginDate");
		builder.Property(Login, "Login");
		builder.Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits");
		builder.Property(MonthlyVolumeInUsd, ShouldSerializeMonthlyVolumeInUsd(), "MonthlyVolumeInUsd");
        builder.Property(Name, ShouldSerializeName(), "Name");
		builder.Property(Phone, ShouldSerializePhone(), "Phone");
		// Rank has no presence flag; the whole list, empty or not, goes to ListProperty.
		builder.ListProperty<ProtoTraderRank>(Rank, "Rank");
		builder.Property(RankId, ShouldSerializeRankId(), "RankId");
		builder.Property(RebateRate, ShouldSerializeRebateRate(), "RebateRate");
		builder.Property(TraderId, ShouldSerializeTraderId(), "TraderId");
    }

    /// <summary>
    /// Returns the optional TraderId, not the required Login, so every trader without a TraderId
    /// reports 0.
    /// </summary>
    public long GetId()
    {
        return TraderId;
    }

    /// <summary>
    /// Treats the required CreationDate as a millisecond count and converts it through
    /// UnixTimeFormatHelper.
    /// </summary>
    public DateTime GetCreationStamp()
    {
        return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(CreationDate);
    }
}
