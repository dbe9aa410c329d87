/*
 * Defines the reply to the token revocation request. Its only field is the optional payload type
 * at tag 1, which reads back as CH_REVOKE_CTID_AUTH_TOKEN_RES when unset. The class implements no
 * logging interface.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
 [global::System.Serializable, ProtoContract(Name=@"ProtoCHRevokeCtidAuthTokenRes")]
 #nullable disable
 public class ProtoCHRevokeCtidAuthTokenRes : global::Core.Connection.Protobuf.Common.IHasPayloadType, global::ProtoBuf.IExtensible
 {
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
   => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_REVOKE_CTID_AUTH_TOKEN_RES)]
  public ProtoCHPayloadType PayloadType
  {
   get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_REVOKE_CTID_AUTH_TOKEN_RES;
   set => __pbn__PayloadType = value;
  }
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;
  /// <summary>
  /// A fresh instance serializes no fields, since ShouldSerializePayloadType is false until
  /// PayloadType is assigned. It still reports the reply type here through the getter's fallback.
  /// </summary>
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

 }
}
