/*
 * Defines a protobuf-net message whose only field is the optional payload type at tag 1, so the
 * message type itself is the whole content. When the type is unset, the getter returns
 * CH_CTID_TOKEN_IS_NOT_AUTHENTICATED_EVENT. As a result, the uint exposed through IHasPayloadType
 * is the same whether or not tag 1 arrived on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
 [global::System.Serializable, ProtoContract(Name=@"ProtoCHCtidTokenIsNotAuthenticatedEvent")]
 #nullable disable
 public class ProtoCHCtidTokenIsNotAuthenticatedEvent : global::Core.Connection.Protobuf.Common.IHasPayloadType, global::ProtoBuf.IExtensible
 {
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
   => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CTID_TOKEN_IS_NOT_AUTHENTICATED_EVENT)]
  public ProtoCHPayloadType PayloadType
  {
   get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TOKEN_IS_NOT_AUTHENTICATED_EVENT;
   set => __pbn__PayloadType = value;
  }
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;
  /// <summary>
  /// A fresh instance writes no fields, because ShouldSerializePayloadType stays false until
  /// PayloadType is assigned. It still reports its type here.
  /// </summary>
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

 }
}
