/*
 * Defines the protobuf-net response that returns a single required threshold value. Its payload
 * type defaults to this message's code through a nullable backing field. Log reports the
 * threshold, and the explicit IHasPayloadType member gives the numeric code.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHUpdateTraderAccountStopLossRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
  {
    /// <summary>
    /// Holds any wire fields this class does not declare, so they are kept when the message is
    /// re-serialised.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_UPDATE_TRADER_ACCOUNT_STOP_LOSS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_UPDATE_TRADER_ACCOUNT_STOP_LOSS_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
  
    /// <summary>
    /// IsRequired means it is written even when 0. Since it is a plain long, an unassigned value
    /// and an explicit 0 look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"accountSlEquityThreshold")]
    public long AccountSlEquityThreshold { get; set; }

    public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Only the threshold is logged, and without a presence flag because the field is required.
      builder
        .Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))

        ;
    }

    /// <summary>
    /// Returns the enum value as a number, falling back to this response's code when field 1 was
    /// not set.
    /// </summary>
    uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get => (uint)PayloadType; }
  }
}
