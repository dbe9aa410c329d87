/*
 * Defines the protobuf-net response to the history request: a list of history entries and a cursor
 * string. PayloadType and NextCursor keep nullable backing fields, so an unset value is not
 * confused with its default. Log and the explicit IHasPayloadType member both read through the
 * public properties.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHStrategyProviderDepositWithdrawHistoryRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_STRATEGY_PROVIDER_DEPOSIT_WITHDRAW_HISTORY_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STRATEGY_PROVIDER_DEPOSIT_WITHDRAW_HISTORY_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
  
    [global::ProtoBuf.ProtoMember(2, Name=@"history")]
    public global::System.Collections.Generic.List<ProtoCHDepositWithdraw> History { get; } = new global::System.Collections.Generic.List<ProtoCHDepositWithdraw>();

    private string __pbn__NextCursor;

    [global::ProtoBuf.ProtoMember(3, Name=@"nextCursor")]
    [global::System.ComponentModel.DefaultValue("")]
    public string NextCursor
    {
      // Returns "" when field 3 was absent. Only ShouldSerializeNextCursor shows whether a cursor
      // was actually received or assigned.
      get => __pbn__NextCursor ?? "";
      set => __pbn__NextCursor = value;
    }
    public bool ShouldSerializeNextCursor() => __pbn__NextCursor != null;
    public void ResetNextCursor() => __pbn__NextCursor = null;

    public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Logs in alphabetical order by name and passes default as the third ListProperty argument.
      // PayloadType is left out.
      builder
        .ListProperty(History, nameof(History), default)
        .Property(NextCursor, ShouldSerializeNextCursor(), nameof(NextCursor))

        ;
    }

    /// <summary>
    /// Exposes the enum as a number. An unset payload type still yields this response's own code
    /// through the getter fallback.
    /// </summary>
    uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get => (uint)PayloadType; }
  }
}
