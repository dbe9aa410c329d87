/*
 * Request asking for the current balance state of one broker, identified by BrokerName, with a
 * payload type that falls back to this message's own value when unset. Only BrokerName is logged.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHManagerCurrentCollBalanceReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_MANAGER_CURRENT_COLL_BALANCE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_CURRENT_COLL_BALANCE_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Marked required, so protobuf-net writes it without a default-value check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"brokerName")]
    public string BrokerName { get; set; }

    /// <summary>
    /// checked makes the cast throw OverflowException for an enum value below zero instead of
    /// wrapping it to a large uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.Property(BrokerName, "BrokerName");
    }
  }

}
