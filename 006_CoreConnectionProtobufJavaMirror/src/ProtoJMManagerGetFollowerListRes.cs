/*
 * Defines the protobuf-net message that returns followers as two repeated fields: the obsolete
 * manager form in field 2 and the light form in field 3. Field 1 holds the payload type. Both
 * lists are created with the instance and have no setter. On decode, protobuf-net appends to them
 * instead of replacing them.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerGetFollowerListRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_LIST_RES)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_LIST_RES; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// The list is never null. An empty list writes no field-2 entries, and each element becomes one
  /// repeated entry.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"follower"), Obsolete]
  public List<ProtoJMManagerFollower> Follower { get; } = new List<ProtoJMManagerFollower>();


  /// <summary>
  /// Repeated field 3. For example, three followers added here are encoded as three separate
  /// field-3 entries, and the list decodes back with three items.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"lightFollower")]
  public List<ProtoJMFollower> LightFollower { get; } = new List<ProtoJMFollower>();

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
  {
    // ListProperty logs each collection under its name. An empty list is still passed to the
    // builder.
    builder
    .ListProperty(Follower, nameof(Follower))
    .ListProperty(LightFollower, nameof(LightFollower));
  }

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
