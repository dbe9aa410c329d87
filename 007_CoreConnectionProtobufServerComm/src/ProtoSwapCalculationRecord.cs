/*
 * Carries two swap amounts, a creation time and optional currency and money-digit settings as a
 * protobuf-net message. The three numeric fields are required. DepositCurrency and MoneyDigits use
 * null-backed fields with ShouldSerialize/Reset methods, so they are written only once assigned.
 * Log passes those two presence flags along to the builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoSwapCalculationRecord : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
{
	private IExtension _extensionData;
	private string _depositCurrency;
	private uint? _moneyDigits;

	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
	}

	[ProtoMember(1, IsRequired = true, Name = @"chargedSwap")]
	public long ChargedSwap { get; set; }

	[ProtoMember(2, IsRequired = true, Name = @"currentSwap")]
	public long CurrentSwap { get; set; }

	[ProtoMember(3, IsRequired = true, Name = @"createTimestamp")]
	public long CreateTimestamp { get; set; }

	/// <summary>
	/// Optional here, unlike the required DepositCurrency on ProtoIntroducedTrader. Assigning ""
	/// still marks it present and writes it, while an unset value is omitted and also reads as "".
	/// </summary>
	[ProtoMember(4, Name = @"depositCurrency")]
	[DefaultValue("")]
	public string DepositCurrency
	{
		get { return _depositCurrency ?? ""; }
		set { _depositCurrency = value; }
	}

	public bool ShouldSerializeDepositCurrency()
	{
		return _depositCurrency != null;
	}

	public void ResetDepositCurrency()
	{
		_depositCurrency = null;
	}

	/// <summary>
	/// Reads 0 when absent; ShouldSerializeMoneyDigits tells that apart from an explicitly assigned
	/// 0.
	/// </summary>
	[ProtoMember(5, Name = @"moneyDigits")]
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

    public void Log(IProtoLogBuilder protoLogger)
    {
		protoLogger
			.Property(ChargedSwap, "ChargedSwap")
			.Property(CreateTimestamp, "CreateTimestamp")
			.Property(CurrentSwap, "CurrentSwap")
			.Property(DepositCurrency, ShouldSerializeDepositCurrency(), "DepositCurrency")
			.Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits");
    }
}
