/*
 * Defines the protobuf-net message that carries a follower in two shapes: the obsolete manager
 * form in field 2 and the light form in field 3. Field 1 holds the payload type. Log reports both
 * follower forms, so the log shows whichever one a sender filled in.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerCreateFollowerEvent : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_CREATE_FOLLOWER_EVENT)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_CREATE_FOLLOWER_EVENT; }
    set { __pbn__PayloadType = value; }
  }

  /// <summary>
  /// After ResetPayloadType, this returns false and field 1 is left off the wire. A reader then
  /// falls back to the same default constant.
  /// </summary>
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Marked Obsolete, so any use in C# raises a compiler warning. It is still serialized as field 2
  /// whenever it is set.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"follower"), Obsolete]
  public ProtoJMManagerFollower Follower { get; set; }

  [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"lightFollower")]
  public ProtoJMFollower LightFollower { get; set; }

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
  {
    // The two Property calls chain in order, so the obsolete Follower is logged before
    // LightFollower.
    builder
    .Property(Follower, nameof(Follower))
    .Property(LightFollower, nameof(LightFollower));
  }

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
