/*
 * Defines the protobuf-net response that holds only its payload type in field 1. Undeclared fields
 * are kept in extension data. It does not implement ILoggableProtoObject, so it has no Log method.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerStopFollowingRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_STOP_FOLLOWING_RES)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_STOP_FOLLOWING_RES; }
    set { __pbn__PayloadType = value; }
  }

  /// <summary>
  /// Returns true only once PayloadType has been assigned. protobuf-net uses this to skip field 1
  /// otherwise.
  /// </summary>
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Casts the enum to its underlying number. When the payload type is unset, this is the default
  /// constant's number.
  /// </summary>
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
