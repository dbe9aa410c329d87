/*
 * Defines the protobuf-net message that carries a single follower, the light form, under field 2,
 * with its payload type in field 1. Code that handles it generically reads the type as a uint
 * through IHasPayloadType. Log passes only the follower to the proto log builder.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMCreateFollowerEvent : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  /// <summary>
  /// Holds any fields the contract does not declare, so unknown data read from the wire is kept and
  /// written out again on reserialization.
  /// </summary>
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_CREATE_FOLLOWER_EVENT)]
  public ProtoCHPayloadType PayloadType
  {
    // While unset, this falls back to the message's own payload constant, so a new instance
    // reports the correct type without being assigned one.
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_CREATE_FOLLOWER_EVENT; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"lightFollower")]
  public ProtoJMFollower LightFollower { get; set; }

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
  {
    builder
    .Property(LightFollower, nameof(LightFollower));
  }

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
