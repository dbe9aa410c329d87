/*
 * Defines the protobuf-net request that carries a required follower id in field 2 and an optional
 * long threshold in field 3. The payload type is in field 1. The threshold follows a
 * nullable-backing pattern, which lets a reader tell a value that was never set from one
 * explicitly set to zero. Log passes that distinction on to the builder.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerStartFollowingReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_START_FOLLOWING_REQ)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_START_FOLLOWING_REQ; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Required, so the id is always written, even when it is 0.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"strategyFollowerId", IsRequired = true)]
  public long StrategyFollowerId { get; set; }

  /// <summary>
  /// A null value means the threshold was not given. For example, a fresh instance reads 0 and
  /// omits field 3, while assigning 0 reads 0 but writes field 3 with the value 0.
  /// </summary>
  private long? __pbn__AccountSlEquityThreshold;
  [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"accountSlEquityThreshold")]
  public long AccountSlEquityThreshold
  {
    get => __pbn__AccountSlEquityThreshold ?? default;
    set => __pbn__AccountSlEquityThreshold = value;
  }
  /// <summary>
  /// protobuf-net checks this before writing field 3. ResetAccountSlEquityThreshold returns the
  /// property to the unset state.
  /// </summary>
  public bool ShouldSerializeAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold != null;
  public void ResetAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold = null;

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
  {
    // The set-or-unset flag is passed along with the value, so the log can tell an unset threshold
    // apart from a threshold of 0.
    builder
    .Property(AccountSlEquityThreshold, ShouldSerializeAccountSlEquityThreshold(), nameof(AccountSlEquityThreshold))
    .Property(StrategyFollowerId, nameof(StrategyFollowerId));
  }

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
