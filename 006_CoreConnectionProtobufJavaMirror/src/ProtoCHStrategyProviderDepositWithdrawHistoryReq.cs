/*
 * Defines a protobuf-net request message that asks for one page of history for a strategy
 * provider. The strategy provider id is required. The page size, the cursor and the two timestamp
 * bounds are optional. Each optional field keeps a nullable backing value, so an unset field can
 * be told apart from one set to its default. The matching ShouldSerialize and Reset methods read
 * and clear that state. Log and the explicit IHasPayloadType member read the same properties the
 * serializer uses.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHStrategyProviderDepositWithdrawHistoryReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
  {
    /// <summary>
    /// Holds wire fields that this class has no member for, so protobuf-net can carry them through
    /// a decode and re-encode. It stays null until the library asks for it with createIfMissing set
    /// to true.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_STRATEGY_PROVIDER_DEPOSIT_WITHDRAW_HISTORY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // When PayloadType was never set, or was reset, the getter still returns this message's own
      // code. Callers and the uint interface member therefore see the right type even if field 1
      // was absent from the wire.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STRATEGY_PROVIDER_DEPOSIT_WITHDRAW_HISTORY_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
  
    /// <summary>
    /// IsRequired makes protobuf-net write this field on every serialize, even when it is 0. As a
    /// plain long it has no unset state and starts at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"strategyProviderId")]
    public long StrategyProviderId { get; set; }

    private int? __pbn__Limit;

    [global::ProtoBuf.ProtoMember(3, Name=@"limit")]
    public int Limit
    {
      // Reads 0 both when the field is unset and when it is set to 0, and only
      // ShouldSerializeLimit tells the two apart. For example, Limit = 0 makes
      // ShouldSerializeLimit true and 0 is written. ResetLimit leaves the getter at 0 but drops
      // field 3 from the output.
      get => __pbn__Limit ?? default(int);
      set => __pbn__Limit = value;
    }
    public bool ShouldSerializeLimit() => __pbn__Limit != null;
    public void ResetLimit() => __pbn__Limit = null;

    private string __pbn__Cursor;

    [global::ProtoBuf.ProtoMember(4, Name=@"cursor")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Cursor
    {
      // Assigning null through the setter makes the field absent again, while assigning any string
      // keeps it present. The getter hides the difference by returning "" when the field is
      // absent.
      get => __pbn__Cursor ?? "";
      set => __pbn__Cursor = value;
    }
    public bool ShouldSerializeCursor() => __pbn__Cursor != null;
    public void ResetCursor() => __pbn__Cursor = null;

    private long? __pbn__FromTimestamp;

    [global::ProtoBuf.ProtoMember(5, Name=@"fromTimestamp")]
    public long FromTimestamp
    {
      get => __pbn__FromTimestamp ?? default(long);
      set => __pbn__FromTimestamp = value;
    }
    public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
    public void ResetFromTimestamp() => __pbn__FromTimestamp = null;

    private long? __pbn__ToTimestamp;

    [global::ProtoBuf.ProtoMember(6, Name=@"toTimestamp")]
    public long ToTimestamp
    {
      get => __pbn__ToTimestamp ?? default(long);
      set => __pbn__ToTimestamp = value;
    }
    public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
    public void ResetToTimestamp() => __pbn__ToTimestamp = null;

    public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Fields go to the builder in alphabetical order of name, not field number, and PayloadType
      // is not logged. Optional fields pass their ShouldSerialize flag, so the builder can tell
      // unset from default. The required id is passed without a flag.
      builder
        .Property(Cursor, ShouldSerializeCursor(), nameof(Cursor))
        .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), nameof(FromTimestamp))
        .Property(Limit, ShouldSerializeLimit(), nameof(Limit))
        .Property(StrategyProviderId, nameof(StrategyProviderId))
        .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), nameof(ToTimestamp))

        ;
    }

    /// <summary>
    /// Casts the enum to its underlying number. Because the getter falls back to this message's
    /// code, the number is that code when field 1 was never set.
    /// </summary>
    uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get => (uint)PayloadType; }
  }
}
