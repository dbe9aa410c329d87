/*
 * Defines the protobuf-net message that carries an updated follower in two forms: the obsolete
 * manager follower in field 2 and the light follower in field 3. Field 1 holds the payload type.
 * Log reports both forms in turn, whether or not they are null.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerUpdateFollowerEvent : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_UPDATE_FOLLOWER_EVENT)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_UPDATE_FOLLOWER_EVENT; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Marked Obsolete, so use triggers a compiler warning. The field number 2 stays reserved on the
  /// wire and is still serialized when set.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"follower"), Obsolete]
  public ProtoJMManagerFollower Follower { get; set; }

  /// <summary>
  /// The light form uses field 3, so a receiver that reads only this field never depends on field
  /// 2.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"lightFollower")]
  public ProtoJMFollower LightFollower { get; set; }

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
  {
    // Follower is logged before LightFollower, and both calls chain on the same builder.
    builder
    .Property(Follower, nameof(Follower))
    .Property(LightFollower, nameof(LightFollower));
  }

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
