/*
 * Describes one protobuf-net request message that carries the details for creating a trader
 * account. It holds required routing strings (plant, environment, broker), a required leverage and
 * deposit currency, and optional personal, account-type, swap and deposit fields. Optional values
 * live in nullable backing fields: the public getter returns a fallback, ShouldSerializeX tells
 * the serializer whether the field was ever set, and ResetX returns it to unset. Log writes every
 * property to an IProtoLogBuilder, and the explicit IHasPayloadType member exposes the payload
 * type as a plain uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

#nullable disable
namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHVeldarixCreateTraderAccountReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    /// <summary>
    /// Holds wire fields this class does not declare. GetExtensionObject creates it on demand, so
    /// those fields are kept when an instance is read and written again.
    /// </summary>
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Each nullable __pbn__ field below backs one optional property. Null means the field was
    /// never set, which is distinct from being set to the fallback value.
    /// </summary>
    private ProtoCHPayloadType? __pbn__PayloadType;
    private long? __pbn__CountryId;
    private string __pbn__Name;
    private string __pbn__LastName;
    private string __pbn__PhoneNumber;
    private ProtoCHTraderAccountType? __pbn__AccountType;
    private bool? __pbn__SwapFree;
    private string __pbn__DepositAmount;
    private string __pbn__CountryAlpha2;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_VELDARIX_CREATE_TRADER_ACCOUNT_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // An unset payload type reads as this message's own type, so a newly constructed request
      // already identifies itself without PayloadType being assigned.
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_VELDARIX_CREATE_TRADER_ACCOUNT_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// Required members are plain auto-properties with no ShouldSerialize or Reset pair, so nothing
    /// tracks whether they were set or left unset.
    /// </summary>
    [ProtoMember(2, Name = "plantId", IsRequired = true)]
    public string PlantId { get; set; }

    [ProtoMember(3, Name = "environment", IsRequired = true)]
    public string Environment { get; set; }

    [ProtoMember(4, Name = "brokerName", IsRequired = true)]
    public string BrokerName { get; set; }

    /// <summary>
    /// Marked Obsolete, so code that references it gets a compiler warning, yet it is still read
    /// and written as field 5 whenever it is set. An unset value reads as 0.
    /// </summary>
    [System.Obsolete]
    [ProtoMember(5, Name = "countryId")]
    public long CountryId
    {
      get => this.__pbn__CountryId ?? 0L;
      set => this.__pbn__CountryId = value;
    }

    public bool ShouldSerializeCountryId() => this.__pbn__CountryId.HasValue;

    public void ResetCountryId() => this.__pbn__CountryId = new long?();

    [ProtoMember(6, Name = "leverage", IsRequired = true)]
    public int Leverage { get; set; }

    [ProtoMember(7, Name = "depositCurrency", IsRequired = true)]
    public string DepositCurrency { get; set; }

    [ProtoMember(8, Name = "name")]
    [DefaultValue("")]
    public string Name
    {
      // An unset name reads as "" but is not serialized. Assigning "" explicitly makes
      // ShouldSerializeName true, so an empty string is written. Assigning null has the same
      // effect as ResetName. The other optional strings follow this pattern.
      get => this.__pbn__Name ?? "";
      set => this.__pbn__Name = value;
    }

    public bool ShouldSerializeName() => this.__pbn__Name != null;

    public void ResetName() => this.__pbn__Name = (string) null;

    [ProtoMember(9, Name = "lastName")]
    [DefaultValue("")]
    public string LastName
    {
      get => this.__pbn__LastName ?? "";
      set => this.__pbn__LastName = value;
    }

    public bool ShouldSerializeLastName() => this.__pbn__LastName != null;

    public void ResetLastName() => this.__pbn__LastName = (string) null;

    [ProtoMember(10, Name = "phoneNumber")]
    [DefaultValue("")]
    public string PhoneNumber
    {
      get => this.__pbn__PhoneNumber ?? "";
      set => this.__pbn__PhoneNumber = value;
    }

    public bool ShouldSerializePhoneNumber() => this.__pbn__PhoneNumber != null;

    public void ResetPhoneNumber() => this.__pbn__PhoneNumber = (string) null;

    [ProtoMember(11, Name = "accountType")]
    [DefaultValue(ProtoCHTraderAccountType.HEDGED)]
    public ProtoCHTraderAccountType AccountType
    {
      // An unset account type reads as HEDGED, which matches the DefaultValue attribute.
      get => this.__pbn__AccountType ?? ProtoCHTraderAccountType.HEDGED;
      set => this.__pbn__AccountType = value;
    }

    public bool ShouldSerializeAccountType() => this.__pbn__AccountType.HasValue;

    public void ResetAccountType() => this.__pbn__AccountType = new ProtoCHTraderAccountType?();

    [ProtoMember(12, Name = "swapFree")]
    public bool SwapFree
    {
      // Unset and explicitly false both read as false; only ShouldSerializeSwapFree tells them
      // apart.
      get => this.__pbn__SwapFree ?? false;
      set => this.__pbn__SwapFree = value;
    }

    public bool ShouldSerializeSwapFree() => this.__pbn__SwapFree.HasValue;

    public void ResetSwapFree() => this.__pbn__SwapFree = new bool?();

    [ProtoMember(13, Name = "depositAmount")]
    [DefaultValue("")]
    public string DepositAmount
    {
      // The deposit amount is carried as text rather than as a number, and this class does no
      // parsing or checking of it.
      get => this.__pbn__DepositAmount ?? "";
      set => this.__pbn__DepositAmount = value;
    }

    public bool ShouldSerializeDepositAmount() => this.__pbn__DepositAmount != null;

    public void ResetDepositAmount() => this.__pbn__DepositAmount = (string) null;

    [ProtoMember(14, Name = "countryAlpha2")]
    [DefaultValue("")]
    public string CountryAlpha2
    {
      get => this.__pbn__CountryAlpha2 ?? "";
      set => this.__pbn__CountryAlpha2 = value;
    }

    public bool ShouldSerializeCountryAlpha2() => this.__pbn__CountryAlpha2 != null;

    public void ResetCountryAlpha2() => this.__pbn__CountryAlpha2 = (string) null;

    public void Log(IProtoLogBuilder builder)
    {
      // Properties are logged in alphabetical order of their names, not by field number. Optional
      // ones also pass their ShouldSerialize result, so the builder can tell unset from set, while
      // required ones pass only the value and name.
      builder.Property(AccountType, ShouldSerializeAccountType(), nameof (AccountType)).Property(BrokerName, nameof (BrokerName)).Property(CountryAlpha2, ShouldSerializeCountryAlpha2(), nameof (CountryAlpha2)).Property(CountryId, ShouldSerializeCountryId(), nameof (CountryId)).Property(DepositAmount, ShouldSerializeDepositAmount(), nameof (DepositAmount)).Property(DepositCurrency, nameof (DepositCurrency)).Property(Environment, nameof (Environment)).Property(LastName, ShouldSerializeLastName(), nameof (LastName)).Property(Leverage, nameof (Leverage)).Property(Name, ShouldSerializeName(), nameof (Name)).Property(PhoneNumber, ShouldSerializePhoneNumber(), nameof (PhoneNumber)).Property(PlantId, nameof (PlantId)).Property(SwapFree, ShouldSerializeSwapFree(), nameof (SwapFree));
    }

    /// <summary>
    /// Casts the enum to uint. With no payload type set, this yields the numeric value of
    /// CH_VELDARIX_CREATE_TRADER_ACCOUNT_REQ.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
