/*
 * Declares the protobuf-net response to a basic account-attributes change, carrying deposit asset
 * id, leverageInCents and account type as optional fields. Each field uses a nullable backing
 * field with a ShouldSerialize/Reset pair, so only assigned values are encoded. Log reports every
 * field, including the payload type, together with its presence flag.
 */
namespace Core.Connection.Protobuf.Server.Common
{
  using ProtoBuf;
  using Core.Connection.Protobuf.Common;

  [global::ProtoBuf.ProtoContract()]
  public class ProtoChangeBasicAccountAttributesRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private ProtoCSPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Null means depositAssetId was not sent; the getter then reads 0.
    /// </summary>
    private long? __pbn__DepositAssetId;
    /// <summary>
    /// Unset leverage reads as 0 and is logged with a false presence flag rather than as an
    /// explicit zero.
    /// </summary>
    private uint? __pbn__LeverageInCents;
    private ProtoAccountType? __pbn__AccountType;
    
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BASIC_ACCOUNT_ATTRIBUTES_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BASIC_ACCOUNT_ATTRIBUTES_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    
    [global::ProtoBuf.ProtoMember(2, Name = @"depositAssetId")]
    public long DepositAssetId
    {
      get => __pbn__DepositAssetId ?? default(long);
      set => __pbn__DepositAssetId = value;
    }
    public bool ShouldSerializeDepositAssetId() => __pbn__DepositAssetId != null;
    public void ResetDepositAssetId() => __pbn__DepositAssetId = null;

    [global::ProtoBuf.ProtoMember(3, Name = @"leverageInCents")]
    public uint LeverageInCents
    {
      get => __pbn__LeverageInCents ?? default(uint);
      set => __pbn__LeverageInCents = value;
    }
    public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
    public void ResetLeverageInCents() => __pbn__LeverageInCents = null;

    [global::ProtoBuf.ProtoMember(4, Name = @"accountType"), global::System.ComponentModel.DefaultValue(ProtoAccountType.HEDGED)]
    public ProtoAccountType AccountType
    {
      // When unset, the getter returns default(ProtoAccountType), the enum's zero value; check
      // ShouldSerializeAccountType to tell an unset type from an explicit one.
      get => __pbn__AccountType ?? default(ProtoAccountType);
      set => __pbn__AccountType = value;
    }
    public bool ShouldSerializeAccountType() => __pbn__AccountType != null;
    public void ResetAccountType() => __pbn__AccountType = null;
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    /// <summary>
    /// PayloadType is logged here too, with its presence flag. A message decoded without field 1
    /// therefore logs it as unset, although the getter still reports
    /// PROTO_CHANGE_BASIC_ACCOUNT_ATTRIBUTES_RES.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) =>
      protoLogger
        .Property(DepositAssetId, ShouldSerializeDepositAssetId(), nameof(DepositAssetId))
        .Property(AccountType, ShouldSerializeAccountType(), nameof(AccountType))
        .Property(LeverageInCents, ShouldSerializeLeverageInCents(), nameof(LeverageInCents))
        .Property(PayloadType, ShouldSerializePayloadType(), nameof(PayloadType));
  }
}
