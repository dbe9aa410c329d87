/*
 * Defines the protobuf-net request that carries a required follower id in field 2 and its payload
 * type in field 1. Generic code reads the payload type as a uint through IHasPayloadType. Log
 * records only the id.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerStopFollowingReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType, global::Core.Connection.Protobuf.Common.ILoggableProtoObject
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_STOP_FOLLOWING_REQ)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_STOP_FOLLOWING_REQ; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Required, so the id is always written, even when it is 0. It has no nullable backing, so it
  /// cannot express an unset state.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"strategyFollowerId", IsRequired = true)]
  public long StrategyFollowerId { get; set; }

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  /// <summary>
  /// The payload type is left out of the log, and only StrategyFollowerId is passed to the builder.
  /// </summary>
  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
  {
    protoLogger
    .Property(StrategyFollowerId, nameof(StrategyFollowerId));
  }
}
