/*
 * Defines the protobuf-net response that holds only its payload type in field 1. Extension data
 * keeps any fields it does not declare. It does not implement ILoggableProtoObject, so it has no
 * Log method.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerStartFollowingRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  /// <summary>
  /// A null value means unset. The getter then returns JM_MANAGER_START_FOLLOWING_RES, and field 1
  /// is not written.
  /// </summary>
  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_START_FOLLOWING_RES)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_START_FOLLOWING_RES; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Returns the enum's numeric value. This holds even when unset, because the getter substitutes
  /// the default constant.
  /// </summary>
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
