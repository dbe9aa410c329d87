/*
 * Response describing one trader: plant and login are required, while the other twelve data fields
 * are optional. Each optional field pairs a nullable backing field with a getter fallback, a
 * ShouldSerialize method that protobuf-net consults before writing, and a Reset method that clears
 * it. Log walks every data field and passes the presence flag for each optional one. Balance and
 * Nickname go through SecureProperty and the registration time through TimestampProperty.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMGetSharingTraderRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Unknown tags read from the wire are kept here, so reading and then re-writing the message
    /// carries them through.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Null means the type was never set or received; the getter then reports
    /// JM_GET_SHARING_TRADER_RES.
    /// </summary>
    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_SHARING_TRADER_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_SHARING_TRADER_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"plantId")]
    public string PlantId { get; set; }

    /// <summary>
    /// Required tags 2 and 3 have no nullable backing field, and Log passes them without a presence
    /// flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"traderLogin")]
    public long TraderLogin { get; set; }

    /// <summary>
    /// Nullable so that an absent timestamp can be told apart from 0. The getter still returns 0
    /// when unset, so check ShouldSerializeTraderRegistrationTimestamp before relying on the value.
    /// </summary>
    private long? __pbn__TraderRegistrationTimestamp;
    [global::ProtoBuf.ProtoMember(4, Name=@"traderRegistrationTimestamp")]
    public long TraderRegistrationTimestamp
    {
      get => __pbn__TraderRegistrationTimestamp ?? default;
      set => __pbn__TraderRegistrationTimestamp = value;
    }
    public bool ShouldSerializeTraderRegistrationTimestamp() => __pbn__TraderRegistrationTimestamp != null;
    public void ResetTraderRegistrationTimestamp() => __pbn__TraderRegistrationTimestamp = null;

    /// <summary>
    /// String fields fall back to "" rather than null, so this getter never returns null. Only
    /// ShouldSerializeDepositCurrency reveals whether the field was sent.
    /// </summary>
    private string __pbn__DepositCurrency;
    [global::ProtoBuf.ProtoMember(5, Name=@"depositCurrency")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DepositCurrency
    {
      get => __pbn__DepositCurrency ?? "";
      set => __pbn__DepositCurrency = value;
    }
    public bool ShouldSerializeDepositCurrency() => __pbn__DepositCurrency != null;
    public void ResetDepositCurrency() => __pbn__DepositCurrency = null;

    /// <summary>
    /// Example: with tag 6 absent, this stays null, Balance reads 0 and ShouldSerializeBalance is
    /// false. A message carrying balance 0 reads the same 0, but the flag is true, and Log forwards
    /// that flag.
    /// </summary>
    private long? __pbn__Balance;
    [global::ProtoBuf.ProtoMember(6, Name=@"balance")]
    public long Balance
    {
      get => __pbn__Balance ?? default;
      set => __pbn__Balance = value;
    }
    public bool ShouldSerializeBalance() => __pbn__Balance != null;
    public void ResetBalance() => __pbn__Balance = null;

    /// <summary>
    /// For bool fields the nullable is the only way to separate an explicit false from a missing
    /// value.
    /// </summary>
    private bool? __pbn__Deleted;
    [global::ProtoBuf.ProtoMember(7, Name=@"deleted")]
    public bool Deleted
    {
      get => __pbn__Deleted ?? default;
      set => __pbn__Deleted = value;
    }
    public bool ShouldSerializeDeleted() => __pbn__Deleted != null;
    public void ResetDeleted() => __pbn__Deleted = null;

    /// <summary>
    /// When unset, the getter returns the enum's zero value via default, and protobuf-net writes
    /// tag 8 only when a value was assigned.
    /// </summary>
    private ProtoJMTotalMarginCalculationType? __pbn__TotalMarginCalculationType;
    [global::ProtoBuf.ProtoMember(8, Name=@"totalMarginCalculationType")]
    [global::System.ComponentModel.DefaultValue(ProtoJMTotalMarginCalculationType.MAX)]
    public ProtoJMTotalMarginCalculationType TotalMarginCalculationType
    {
      get => __pbn__TotalMarginCalculationType ?? default;
      set => __pbn__TotalMarginCalculationType = value;
    }
    public bool ShouldSerializeTotalMarginCalculationType() => __pbn__TotalMarginCalculationType != null;
    public void ResetTotalMarginCalculationType() => __pbn__TotalMarginCalculationType = null;

    private string __pbn__Nickname;
    [global::ProtoBuf.ProtoMember(9, Name=@"nickname")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Nickname
    {
      get => __pbn__Nickname ?? "";
      set => __pbn__Nickname = value;
    }
    public bool ShouldSerializeNickname() => __pbn__Nickname != null;
    public void ResetNickname() => __pbn__Nickname = null;

    /// <summary>
    /// A plain int; this class applies no scaling to it.
    /// </summary>
    private int? __pbn__LeverageInCents;
    [global::ProtoBuf.ProtoMember(10, Name=@"leverageInCents")]
    public int LeverageInCents
    {
      get => __pbn__LeverageInCents ?? default;
      set => __pbn__LeverageInCents = value;
    }
    public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
    public void ResetLeverageInCents() => __pbn__LeverageInCents = null;

    private bool? __pbn__Live;
    [global::ProtoBuf.ProtoMember(11, Name=@"live")]
    public bool Live
    {
      get => __pbn__Live ?? default;
      set => __pbn__Live = value;
    }
    public bool ShouldSerializeLive() => __pbn__Live != null;
    public void ResetLive() => __pbn__Live = null;

    /// <summary>
    /// Like the margin type, an unset account type reads as the enum's zero value and is not
    /// written.
    /// </summary>
    private ProtoCHTraderAccountType? __pbn__TraderAccountType;
    [global::ProtoBuf.ProtoMember(12, Name=@"traderAccountType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHTraderAccountType.HEDGED)]
    public ProtoCHTraderAccountType TraderAccountType
    {
      get => __pbn__TraderAccountType ?? default;
      set => __pbn__TraderAccountType = value;
    }
    public bool ShouldSerializeTraderAccountType() => __pbn__TraderAccountType != null;
    public void ResetTraderAccountType() => __pbn__TraderAccountType = null;

    /// <summary>
    /// Unsigned, so the getter's fallback is 0u when tag 13 is absent.
    /// </summary>
    private uint? __pbn__MoneyDigits;
    [global::ProtoBuf.ProtoMember(13, Name=@"moneyDigits")]
    public uint MoneyDigits
    {
      get => __pbn__MoneyDigits ?? default;
      set => __pbn__MoneyDigits = value;
    }
    public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
    public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

    private uint? __pbn__DepositCurrencyDigits;
    [global::ProtoBuf.ProtoMember(14, Name=@"depositCurrencyDigits")]
    public uint DepositCurrencyDigits
    {
      get => __pbn__DepositCurrencyDigits ?? default;
      set => __pbn__DepositCurrencyDigits = value;
    }
    public bool ShouldSerializeDepositCurrencyDigits() => __pbn__DepositCurrencyDigits != null;
    public void ResetDepositCurrencyDigits() => __pbn__DepositCurrencyDigits = null;

    /// <summary>
    /// Environment is optional here, unlike the required Environment in the manager token request.
    /// </summary>
    private string __pbn__Environment;
    [global::ProtoBuf.ProtoMember(15, Name=@"environment")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Environment
    {
      get => __pbn__Environment ?? "";
      set => __pbn__Environment = value;
    }
    public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
    public void ResetEnvironment() => __pbn__Environment = null;

    public void Log(IProtoLogBuilder builder)
    {
        // Fields are logged in alphabetical order rather than tag order. The required PlantId and
        // TraderLogin use the overload without a presence flag.
        builder.SecureProperty(Balance, ShouldSerializeBalance(), "Balance")
            .Property(Deleted, ShouldSerializeDeleted(), "Deleted")
            .Property(DepositCurrency, ShouldSerializeDepositCurrency(), "DepositCurrency")
            .Property(DepositCurrencyDigits, ShouldSerializeDepositCurrencyDigits(), "DepositCurrencyDigits")
            .Property(Environment, ShouldSerializeEnvironment(), "Environment")
            .Property(LeverageInCents, ShouldSerializeLeverageInCents(), "LeverageInCents")
            .Property(Live, ShouldSerializeLive(), "Live")
            .Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits")
            .SecureProperty(Nickname, ShouldSerializeNickname(), "Nickname")
            .Property(PlantId, "PlantId")
            .Property(TotalMarginCalculationType, ShouldSerializeTotalMarginCalculationType(), "TotalMarginCalculationType")
            .Property(TraderAccountType, ShouldSerializeTraderAccountType(), "TraderAccountType")
            .Property(TraderLogin, "TraderLogin")
            .TimestampProperty(TraderRegistrationTimestamp, ShouldSerializeTraderRegistrationTimestamp(), "TraderRegistrationTimestamp");
    }

    /// <summary>
    /// checked makes a negative enum value throw OverflowException instead of wrapping.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
  }

}
