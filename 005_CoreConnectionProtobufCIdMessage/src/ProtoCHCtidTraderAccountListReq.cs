/*
 * Defines the request for a list of trader accounts, with two optional boolean filters after the
 * payload type. Each filter keeps a nullable backing field, so an unset value is left off the wire
 * while its getter still returns a default. Log passes both values, together with their presence
 * flags, to the log builder.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
 [global::System.Serializable, ProtoContract(Name=@"ProtoCHCtidTraderAccountListReq")]
 #nullable disable
 public class ProtoCHCtidTraderAccountListReq : global::Core.Connection.Protobuf.Common.IHasPayloadType, global::ProtoBuf.IExtensible
 , global::Core.Connection.Protobuf.Common.ILoggableProtoObject
 {
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
   => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_LIST_REQ)]
  public ProtoCHPayloadType PayloadType
  {
   get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_LIST_REQ;
   set => __pbn__PayloadType = value;
  }
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// An unset value reads as true, not false. A new request reports OnlyActiveAccounts == true
  /// while ShouldSerializeOnlyActiveAccounts is false, so tag 2 is omitted. The Obsolete attribute
  /// makes every reference to it, including the one in Log, a compile-time warning.
  /// </summary>
  private bool? __pbn__OnlyActiveAccounts;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onlyActiveAccounts")]
  [global::System.ComponentModel.DefaultValue(true)]
  [global::System.Obsolete]
  public bool OnlyActiveAccounts
  {
   get => __pbn__OnlyActiveAccounts ?? true;
   set => __pbn__OnlyActiveAccounts = value;
  }
  public bool ShouldSerializeOnlyActiveAccounts() => __pbn__OnlyActiveAccounts != null;
  public void ResetOnlyActiveAccounts() => __pbn__OnlyActiveAccounts = null;

  /// <summary>
  /// Unlike OnlyActiveAccounts, this field falls back to false. Assigning false explicitly still
  /// writes tag 3, because whether the field was set decides this, not its value.
  /// </summary>
  private bool? __pbn__ReturnSubaccounts;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"returnSubaccounts")]
  [global::System.ComponentModel.DefaultValue(false)]
  public bool ReturnSubaccounts
  {
   get => __pbn__ReturnSubaccounts ?? default(bool);
   set => __pbn__ReturnSubaccounts = value;
  }
  public bool ShouldSerializeReturnSubaccounts() => __pbn__ReturnSubaccounts != null;
  public void ResetReturnSubaccounts() => __pbn__ReturnSubaccounts = null;
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) =>
   protoLogger
     .Property(OnlyActiveAccounts, ShouldSerializeOnlyActiveAccounts(), nameof(OnlyActiveAccounts))
     .Property(ReturnSubaccounts, ShouldSerializeReturnSubaccounts(), nameof(ReturnSubaccounts))
  ;
 }
}
