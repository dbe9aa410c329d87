/*
 * Defines the protobuf-net message that reports a change to a strategy provider. Field 2 holds the
 * action and field 3 holds the provider, and both are declared required. Field 1 holds the payload
 * type. Log records the action first, then the provider.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages;

using ProtoBuf;
using System;
using System.ComponentModel;

[global::ProtoBuf.ProtoContract()]
public class ProtoJMManagerProviderEvent : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
{
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_PROVIDER_EVENT)]
  public ProtoCHPayloadType PayloadType
  {
    get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_PROVIDER_EVENT; }
    set { __pbn__PayloadType = value; }
  }

  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// Because IsRequired is set, the action is always written, even when it equals its initial
  /// value. A new instance starts at CREATE_STRATEGY_PROVIDER instead of the enum's zero value.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"action", IsRequired = true)]
  public ProtoCHStrategyProviderUpdateAction Action { get; set; } = ProtoCHStrategyProviderUpdateAction.CREATE_STRATEGY_PROVIDER;

  /// <summary>
  /// Declared required on the wire. It has no initializer, so it stays null until a caller or the
  /// decoder assigns it.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"strategyProvider", IsRequired = true)]
  public ProtoJMStrategyProvider StrategyProvider { get; set; }

  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
  {
    builder
    .Property(Action, nameof(Action))
    .Property(StrategyProvider, nameof(StrategyProvider));
  }

  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
}
