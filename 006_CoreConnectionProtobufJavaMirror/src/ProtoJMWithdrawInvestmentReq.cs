/*
 * Defines the protobuf-net request that carries a required follower id and amount in fields 2 and
 * 3, and an optional boolean flag in field 4. Field 1 holds the payload type. The flag uses a
 * nullable backing, so an unset flag is left off the wire. Log records the id, the amount and the
 * flag.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMWithdrawInvestmentReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType, global::Core.Connection.Protobuf.Common.ILoggableProtoObject
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_WITHDRAW_INVESTMENT_REQ)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_WITHDRAW_INVESTMENT_REQ; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"strategyFollowerId", IsRequired = true)]
  public long StrategyFollowerId { get; set; }

  /// <summary>
  /// Required, so the amount is always written, even when it is 0.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"amount", IsRequired = true)]
  public long Amount { get; set; }

  /// <summary>
  /// A null value means unset. The getter then returns false, and field 4 is omitted. Assigning
  /// false makes ShouldSerializeNewWay true, so field 4 is written as false.
  /// </summary>
  private bool? __pbn__NewWay;
  [global::ProtoBuf.ProtoMemberAttribute(4, Name = @"newWay")]
  public bool NewWay
  {
    get => __pbn__NewWay ?? default;
    set => __pbn__NewWay = value;
  }
  /// <summary>
  /// protobuf-net checks this before writing field 4. ResetNewWay returns the flag to the unset
  /// state.
  /// </summary>
  public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
  public void ResetNewWay() => __pbn__NewWay = null;

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
  {
    // NewWay is logged without its set-or-unset flag, so an unset value and an explicit false look
    // the same in the log.
    protoLogger
    .Property(StrategyFollowerId, nameof(StrategyFollowerId))
    .Property(Amount, nameof(Amount))
    .Property(NewWay, nameof(NewWay));
  }
}
