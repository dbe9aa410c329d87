/*
 * Defines the reply to a social sign-in request: a required Profile plus an optional NewlyCreated
 * flag, after the optional payload type that reads as CH_SOCIAL_AUTH_CTID_RES when unset. Log
 * passes the flag with its presence check and the profile on its own. The payload type is not
 * logged.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
 [global::System.Serializable, ProtoContract(Name=@"ProtoCHSocialAuthCtidRes")]
 #nullable disable
 public class ProtoCHSocialAuthCtidRes : global::Core.Connection.Protobuf.Common.IHasPayloadType, global::ProtoBuf.IExtensible
 , global::Core.Connection.Protobuf.Common.ILoggableProtoObject
 {
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
   => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SOCIAL_AUTH_CTID_RES)]
  public ProtoCHPayloadType PayloadType
  {
   get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SOCIAL_AUTH_CTID_RES;
   set => __pbn__PayloadType = value;
  }
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profile")]
  public ProtoCHCtidProfile Profile { get; set; }

  /// <summary>
  /// An absent flag and an explicit false both read as false. Only ShouldSerializeNewlyCreated
  /// tells them apart, and Log receives that presence flag so it can distinguish the two cases.
  /// </summary>
  private bool? __pbn__NewlyCreated;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newlyCreated")]
  public bool NewlyCreated
  {
   get => __pbn__NewlyCreated ?? default(bool);
   set => __pbn__NewlyCreated = value;
  }
  public bool ShouldSerializeNewlyCreated() => __pbn__NewlyCreated != null;
  public void ResetNewlyCreated() => __pbn__NewlyCreated = null;
  /// <summary>
  /// Goes through the getter, so an instance whose PayloadType was never set still reports
  /// CH_SOCIAL_AUTH_CTID_RES as a uint.
  /// </summary>
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) =>
   protoLogger
     .Property(NewlyCreated, ShouldSerializeNewlyCreated(), nameof(NewlyCreated))
     .Property(Profile, nameof(Profile))
  ;
 }
}
