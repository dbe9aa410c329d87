/*
 * Defines an update event that carries a single required Profile after the optional payload type.
 * The payload type reads as CH_CTID_UPDATE_EVENT when unset. Profile has no backing field and no
 * presence flag, so Log passes it to the log builder on its own.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
 [global::System.Serializable, ProtoContract(Name=@"ProtoCHCtidUpdateEvent")]
 #nullable disable
 public class ProtoCHCtidUpdateEvent : global::Core.Connection.Protobuf.Common.IHasPayloadType, global::ProtoBuf.IExtensible
 , global::Core.Connection.Protobuf.Common.ILoggableProtoObject
 {
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
   => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CTID_UPDATE_EVENT)]
  public ProtoCHPayloadType PayloadType
  {
   get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_UPDATE_EVENT;
   set => __pbn__PayloadType = value;
  }
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Marked IsRequired, so it has no ShouldSerializeProfile or ResetProfile pair. Nothing
  /// initializes it, so it stays null until the caller or the deserializer assigns it.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profile")]
  public ProtoCHCtidProfile Profile { get; set; }
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) =>
   protoLogger
     .Property(Profile, nameof(Profile))
  ;
 }
}
