/*
 * Defines a protobuf-net request message that carries two required longs, a trader account id and
 * an equity threshold, together with a payload type that defaults to this message's code. Only
 * PayloadType has presence tracking. Log reports both longs, and the explicit IHasPayloadType
 * member exposes the code as a number.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHUpdateTraderAccountStopLossReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
  {
    /// <summary>
    /// Stores unrecognised wire fields so they survive a decode and re-encode. protobuf-net creates
    /// it on demand.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_UPDATE_TRADER_ACCOUNT_STOP_LOSS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_UPDATE_TRADER_ACCOUNT_STOP_LOSS_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ctidTraderAccountId")]
    public long CtidTraderAccountId { get; set; }

    /// <summary>
    /// Required, so it is always written, and it reads 0 if never assigned, with no way to tell
    /// that from an explicit 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"accountSlEquityThreshold")]
    public long AccountSlEquityThreshold { get; set; }

    public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Listed in alphabetical order by name. Neither value has a presence flag because both
      // fields are required.
      builder
        .Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))
        .Property(CtidTraderAccountId, nameof(CtidTraderAccountId))

        ;
    }

    /// <summary>
    /// Casts PayloadType to uint, so an unset field still gives this request's own code.
    /// </summary>
    uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get => (uint)PayloadType; }
  }
}
