/*
 * Defines the protobuf-net request for opening a live account: product, currency, owner details,
 * leverage, margin settings, access rights and group. Optional fields follow one pattern. A
 * nullable or null backing value marks "not assigned", the getter substitutes the default,
 * ShouldSerializeX reports assignment and is consulted by protobuf-net before writing the field,
 * and ResetX clears it. Reading a property therefore cannot show whether a value was sent, so
 * callers that care must check ShouldSerializeX. Log reports every field together with that
 * assignment flag, so logs also separate defaults from explicit values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoCreateLiveAccountReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoCreateAccountReq
  {
    /// <summary>
    /// Created lazily by GetExtensionObject; keeps fields from the wire that this class does not
    /// declare, so they survive a re-send.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private string __pbn__Name;
    private string __pbn__Country;
    private string __pbn__Email;
    private string __pbn__PhoneNumber;
    private int? __pbn__Leverage;
    private ProtoAccountType? __pbn__AccountType;
    private string __pbn__LastName;
    private bool? __pbn__SwapFree;
    private uint? __pbn__LeverageInCents;
    private ProtoTotalMarginCalculationType? __pbn__TotalMarginCalculationType;
    private string __pbn__BrokerName;
    private ProtoAccessRights? __pbn__AccessRights;
    private bool? __pbn__FrenchRisk;
    private long? __pbn__GroupId;
    private string __pbn__CountryA2Code;
    private bool? __pbn__IsLimitedRisk;
    private ProtoLimitedRiskMarginCalculationStrategy? __pbn__LimitedRiskMarginCalculationStrategy;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_LIVE_ACCOUNT_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      // An unassigned tag still reads as PROTO_CREATE_LIVE_ACCOUNT_REQ, but it is written to the
      // wire only after it has been set.
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_LIVE_ACCOUNT_REQ;
      set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();
    
    /// <summary>
    /// Required members have no backing nullable and no ShouldSerialize method; protobuf-net writes
    /// them even when they hold the default.
    /// </summary>
    [ProtoMember(2, Name="productId", IsRequired=true)]
    public string ProductId { get; set; }
    
    [ProtoMember(3, Name="name")]
    [DefaultValue("")]
    public string Name
    {
      get => this.__pbn__Name ?? "";
      set => this.__pbn__Name = value;
    }

    public bool ShouldSerializeName() => this.__pbn__Name != null;

    public void ResetName() => this.__pbn__Name = (string) null;
    
    /// <summary>
    /// Still serialized and logged despite Obsolete, so a peer that sends it is still read
    /// correctly.
    /// </summary>
    [ProtoMember(4, Name="country")]
    [DefaultValue("")]
    [Obsolete]
    public string Country
    {
      get => this.__pbn__Country ?? "";
      set => this.__pbn__Country = value;
    }

    public bool ShouldSerializeCountry() => this.__pbn__Country != null;

    public void ResetCountry() => this.__pbn__Country = (string) null;
    
    [ProtoMember(5, Name="email")]
    [DefaultValue("")]
    public string Email
    {
      get => this.__pbn__Email ?? "";
      set => this.__pbn__Email = value;
    }

    public bool ShouldSerializeEmail() => this.__pbn__Email != null;

    public void ResetEmail() => this.__pbn__Email = (string) null;
    
    [ProtoMember(6, Name="phoneNumber")]
    [DefaultValue("")]
    public string PhoneNumber
    {
      get => this.__pbn__PhoneNumber ?? "";
      set => this.__pbn__PhoneNumber = value;
    }

    public bool ShouldSerializePhoneNumber() => this.__pbn__PhoneNumber != null;

    public void ResetPhoneNumber() => this.__pbn__PhoneNumber = (string) null;
    
    /// <summary>
    /// Required like ProductId, so it is logged without an assignment flag.
    /// </summary>
    [ProtoMember(7, Name="currency", IsRequired=true)]
    public string Currency { get; set; }
    
    /// <summary>
    /// No DefaultValue attribute here, yet the getter falls back to 0, the same as the int default.
    /// </summary>
    [ProtoMember(8, Name="leverage")]
    [Obsolete]
    public int Leverage
    {
      get => this.__pbn__Leverage ?? 0;
      set => this.__pbn__Leverage = new int?(value);
    }

    public bool ShouldSerializeLeverage() => this.__pbn__Leverage.HasValue;

    public void ResetLeverage() => this.__pbn__Leverage = new int?();
    
    /// <summary>
    /// The fallback HEDGED matches the DefaultValue attribute; the two must change together, or the
    /// declared default and the value read back would differ.
    /// </summary>
    [ProtoMember(9, Name="accountType")]
    [DefaultValue(ProtoAccountType.HEDGED)]
    public ProtoAccountType AccountType
    {
      get => this.__pbn__AccountType ?? ProtoAccountType.HEDGED;
      set => this.__pbn__AccountType = new ProtoAccountType?(value);
    }

    public bool ShouldSerializeAccountType() => this.__pbn__AccountType.HasValue;

    public void ResetAccountType() => this.__pbn__AccountType = new ProtoAccountType?();
    
    [ProtoMember(10, Name="lastName")]
    [DefaultValue("")]
    public string LastName
    {
      get => this.__pbn__LastName ?? "";
      set => this.__pbn__LastName = value;
    }

    public bool ShouldSerializeLastName() => this.__pbn__LastName != null;

    public void ResetLastName() => this.__pbn__LastName = (string) null;
    
    [ProtoMember(11, Name="swapFree")]
    [DefaultValue(false)]
    public bool SwapFree
    {
      get => this.__pbn__SwapFree ?? false;
      set => this.__pbn__SwapFree = new bool?(value);
    }

    public bool ShouldSerializeSwapFree() => this.__pbn__SwapFree.HasValue;

    public void ResetSwapFree() => this.__pbn__SwapFree = new bool?();
    
    /// <summary>
    /// Unsigned, so a negative leverage cannot be represented in this field; unassigned reads as 0.
    /// </summary>
    [ProtoMember(12, Name="leverageInCents")]
    public uint LeverageInCents
    {
      get => this.__pbn__LeverageInCents ?? 0U;
      set => this.__pbn__LeverageInCents = new uint?(value);
    }

    public bool ShouldSerializeLeverageInCents() => this.__pbn__LeverageInCents.HasValue;

    public void ResetLeverageInCents() => this.__pbn__LeverageInCents = new uint?();
    
    /// <summary>
    /// Field number 14 follows 12; 13 is not declared in this class. Tag numbers identify fields on
    /// the wire and must stay unchanged.
    /// </summary>
    [ProtoMember(14, Name="totalMarginCalculationType")]
    [DefaultValue(ProtoTotalMarginCalculationType.MAX)]
    public ProtoTotalMarginCalculationType TotalMarginCalculationType
    {
      get => this.__pbn__TotalMarginCalculationType ?? ProtoTotalMarginCalculationType.MAX;
      set => this.__pbn__TotalMarginCalculationType = new ProtoTotalMarginCalculationType?(value);
    }

    public bool ShouldSerializeTotalMarginCalculationType() => this.__pbn__TotalMarginCalculationType.HasValue;

    public void ResetTotalMarginCalculationType() => this.__pbn__TotalMarginCalculationType = new ProtoTotalMarginCalculationType?();
    
    [ProtoMember(15, Name="brokerName")]
    [DefaultValue("")]
    public string BrokerName
    {
      get => this.__pbn__BrokerName ?? "";
      set => this.__pbn__BrokerName = value;
    }

    public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;

    public void ResetBrokerName() => this.__pbn__BrokerName = (string) null;
    
    /// <summary>
    /// Unassigned reads as FULL_ACCESS, so a sender that leaves it out gets the widest value this
    /// getter returns.
    /// </summary>
    [ProtoMember(16, Name="accessRights")]
    [DefaultValue(ProtoAccessRights.FULL_ACCESS)]
    public ProtoAccessRights AccessRights
    {
      get => this.__pbn__AccessRights ?? ProtoAccessRights.FULL_ACCESS;
      set => this.__pbn__AccessRights = new ProtoAccessRights?(value);
    }

    public bool ShouldSerializeAccessRights() => this.__pbn__AccessRights.HasValue;

    public void ResetAccessRights() => this.__pbn__AccessRights = new ProtoAccessRights?();
    
    [ProtoMember(17, Name="frenchRisk")]
    [Obsolete]
    public bool FrenchRisk
    {
      get => this.__pbn__FrenchRisk ?? false;
      set => this.__pbn__FrenchRisk = new bool?(value);
    }

    public bool ShouldSerializeFrenchRisk() => this.__pbn__FrenchRisk.HasValue;

    public void ResetFrenchRisk() => this.__pbn__FrenchRisk = new bool?();
    
    /// <summary>
    /// Zero is both the unassigned fallback and a value that can be assigned; only
    /// ShouldSerializeGroupId tells them apart.
    /// </summary>
    [ProtoMember(18, Name="groupId")]
    public long GroupId
    {
      get => this.__pbn__GroupId ?? 0L;
      set => this.__pbn__GroupId = new long?(value);
    }

    public bool ShouldSerializeGroupId() => this.__pbn__GroupId.HasValue;

    public void ResetGroupId() => this.__pbn__GroupId = new long?();
    
    /// <summary>
    /// Kept next to the obsolete Country field; both are serialized and logged independently.
    /// </summary>
    [ProtoMember(19, Name="countryA2Code")]
    [DefaultValue("")]
    public string CountryA2Code
    {
      get => this.__pbn__CountryA2Code ?? "";
      set => this.__pbn__CountryA2Code = value;
    }

    public bool ShouldSerializeCountryA2Code() => this.__pbn__CountryA2Code != null;

    public void ResetCountryA2Code() => this.__pbn__CountryA2Code = (string) null;
    
    [ProtoMember(20, Name="isLimitedRisk")]
    public bool IsLimitedRisk
    {
      get => this.__pbn__IsLimitedRisk ?? false;
      set => this.__pbn__IsLimitedRisk = new bool?(value);
    }

    public bool ShouldSerializeIsLimitedRisk() => this.__pbn__IsLimitedRisk.HasValue;

    public void ResetIsLimitedRisk() => this.__pbn__IsLimitedRisk = new bool?();
    
    /// <summary>
    /// Unassigned reads as ACCORDING_TO_LEVERAGE whether or not IsLimitedRisk is set; nothing here
    /// links the two fields.
    /// </summary>
    [ProtoMember(21, Name="limitedRiskMarginCalculationStrategy")]
    [DefaultValue(ProtoLimitedRiskMarginCalculationStrategy.ACCORDING_TO_LEVERAGE)]
    public ProtoLimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy
    {
      get => this.__pbn__LimitedRiskMarginCalculationStrategy ?? ProtoLimitedRiskMarginCalculationStrategy.ACCORDING_TO_LEVERAGE;
      set => this.__pbn__LimitedRiskMarginCalculationStrategy = new ProtoLimitedRiskMarginCalculationStrategy?(value);
    }

    public bool ShouldSerializeLimitedRiskMarginCalculationStrategy() => this.__pbn__LimitedRiskMarginCalculationStrategy.HasValue;

    public void ResetLimitedRiskMarginCalculationStrategy() => this.__pbn__LimitedRiskMarginCalculationStrategy = new ProtoLimitedRiskMarginCalculationStrategy?();

    /// <summary>
    /// Calls run in alphabetical order of field name; PayloadType and extension data are not
    /// logged.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder.Property(this.AccessRights, this.ShouldSerializeAccessRights(), "AccessRights");
      builder.Property(this.AccountType, this.ShouldSerializeAccountType(), "AccountType");
      builder.Property(this.BrokerName, this.ShouldSerializeBrokerName(), "BrokerName");
      builder.Property(this.Country, this.ShouldSerializeCountry(), "Country");
      builder.Property(this.CountryA2Code, this.ShouldSerializeCountryA2Code(), "CountryA2Code");
      // Required members use the overload without an assignment flag because they have no
      // ShouldSerialize method.
      builder.Property(this.Currency, "Currency");
      // Email alone among these fields goes through SecureProperty instead of Property.
      builder.SecureProperty(this.Email, this.ShouldSerializeEmail(), "Email");
      builder.Property(this.FrenchRisk, this.ShouldSerializeFrenchRisk(), "FrenchRisk");
      builder.Property(this.GroupId, this.ShouldSerializeGroupId(), "GroupId");
      builder.Property(this.IsLimitedRisk, this.ShouldSerializeIsLimitedRisk(), "IsLimitedRisk");
      builder.Property(this.LastName, this.ShouldSerializeLastName(), "LastName");
      builder.Property(this.Leverage, this.ShouldSerializeLeverage(), "Leverage");
      builder.Property(this.LeverageInCents, this.ShouldSerializeLeverageInCents(), "LeverageInCents");
      builder.Property(this.LimitedRiskMarginCalculationStrategy, this.ShouldSerializeLimitedRiskMarginCalculationStrategy(), "LimitedRiskMarginCalculationStrategy");
      builder.Property(this.Name, this.ShouldSerializeName(), "Name");
      builder.Property(this.PhoneNumber, this.ShouldSerializePhoneNumber(), "PhoneNumber");
      builder.Property(this.ProductId, "ProductId");
      builder.Property(this.SwapFree, this.ShouldSerializeSwapFree(), "SwapFree");
      builder.Property(this.TotalMarginCalculationType, this.ShouldSerializeTotalMarginCalculationType(), "TotalMarginCalculationType");
    }

    /// <summary>
    /// The checked cast throws OverflowException if the enum holds a negative value.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);
  }
}
