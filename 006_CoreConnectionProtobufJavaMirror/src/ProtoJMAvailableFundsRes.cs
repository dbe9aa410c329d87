/*
 * Response message for an available-funds query, serialized with protobuf-net. FreeMargin is
 * required and always written. The two fee amounts and MoneyDigits are optional: each sits in a
 * nullable field whose getter reads 0 when unset and whose ShouldSerialize method decides whether
 * protobuf-net writes it. The class implements IProtoMoneyDigits, exposing MoneyDigits next to the
 * integer money fields, and IHasPayloadType, which returns the enum payload type as a uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMAvailableFundsRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// These backing fields stay null until assigned. That lets a sent zero be told apart from an
    /// absent field through the ShouldSerialize methods.
    /// </summary>
    private long? __pbn__UnrealizedPerformanceFee;
    private long? __pbn__UnrealizedManagementFee;
    private uint? __pbn__MoneyDigits;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_AVAILABLE_FUNDS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_AVAILABLE_FUNDS_RES : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "freeMargin", IsRequired = true)]
    public long FreeMargin { get; set; }

    [ProtoMember(3, Name = "unrealizedPerformanceFee", IsRequired = false)]
    public long UnrealizedPerformanceFee
    {
      get
      {
        long? performanceFee = this.__pbn__UnrealizedPerformanceFee;
        return !performanceFee.HasValue ? 0L : performanceFee.GetValueOrDefault();
      }
      set => this.__pbn__UnrealizedPerformanceFee = new long?(value);
    }

    public bool ShouldSerializeUnrealizedPerformanceFee() => this.__pbn__UnrealizedPerformanceFee.HasValue;

    public void ResetUnrealizedPerformanceFee() => this.__pbn__UnrealizedPerformanceFee = new long?();

    [ProtoMember(4, Name = "unrealizedManagementFee", IsRequired = false)]
    public long UnrealizedManagementFee
    {
      get
      {
        long? managementFee = this.__pbn__UnrealizedManagementFee;
        return !managementFee.HasValue ? 0L : managementFee.GetValueOrDefault();
      }
      set => this.__pbn__UnrealizedManagementFee = new long?(value);
    }

    public bool ShouldSerializeUnrealizedManagementFee() => this.__pbn__UnrealizedManagementFee.HasValue;

    public void ResetUnrealizedManagementFee() => this.__pbn__UnrealizedManagementFee = new long?();

    [ProtoMember(5, Name = "moneyDigits", IsRequired = false)]
    public uint MoneyDigits
    {
      get
      {
        uint? moneyDigits = this.__pbn__MoneyDigits;
        // An unset value reads 0, the same as an explicit 0. For example, after ResetMoneyDigits
        // the getter returns 0 and ShouldSerializeMoneyDigits returns false.
        return !moneyDigits.HasValue ? 0U : moneyDigits.GetValueOrDefault();
      }
      set => this.__pbn__MoneyDigits = new uint?(value);
    }

    public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits.HasValue;

    public void ResetMoneyDigits() => this.__pbn__MoneyDigits = new uint?();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// Fields are logged in name order (FreeMargin, MoneyDigits, UnrealizedManagementFee,
    /// UnrealizedPerformanceFee) rather than by field number, and each optional field is passed
    /// with its set flag.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<long>(this.FreeMargin, "FreeMargin").Property<uint>(this.MoneyDigits, this.ShouldSerializeMoneyDigits(), "MoneyDigits").Property<long>(this.UnrealizedManagementFee, this.ShouldSerializeUnrealizedManagementFee(), "UnrealizedManagementFee").Property<long>(this.UnrealizedPerformanceFee, this.ShouldSerializeUnrealizedPerformanceFee(), "UnrealizedPerformanceFee");
  }
}
