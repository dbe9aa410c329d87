/*
 * Defines a protobuf-net request message with the same fields and numbers as the other provider
 * position list requests, but a different default payload type. The strategy provider id is
 * required, while limit, cursor and the timestamp bounds are optional. Nullable backing fields
 * with ShouldSerialize and Reset methods track presence. Log and the explicit IHasPayloadType
 * member read the public properties.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoJMProviderPositionListReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
  {
    /// <summary>
    /// Retains fields that this class does not model, so protobuf-net can write them back out
    /// unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_PROVIDER_POSITION_LIST_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Returns JM_PROVIDER_POSITION_LIST_REQ until something is assigned. The type code is
      // therefore correct even when field 1 never appears on the wire.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_PROVIDER_POSITION_LIST_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
  
    /// <summary>
    /// Always serialised because it is marked required, and 0 is sent if it was never assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"strategyProviderId")]
    public long StrategyProviderId { get; set; }

    private int? __pbn__Limit;

    [global::ProtoBuf.ProtoMember(3, Name=@"limit")]
    public int Limit
    {
      // Both an unset limit and an explicit 0 read as 0. For example, after Limit = 0 the field is
      // written, and after ResetLimit it is not.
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
      // Setting null clears presence, while any string, even "", keeps the field on the wire.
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
      // Emits fields alphabetically by name and omits PayloadType. The four optional fields pass
      // presence flags, and the required id does not.
      builder
        .Property(Cursor, ShouldSerializeCursor(), nameof(Cursor))
        .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), nameof(FromTimestamp))
        .Property(Limit, ShouldSerializeLimit(), nameof(Limit))
        .Property(StrategyProviderId, nameof(StrategyProviderId))
        .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), nameof(ToTimestamp))

        ;
    }

    /// <summary>
    /// Casts the payload type to uint, using the JM_PROVIDER_POSITION_LIST_REQ fallback when unset.
    /// </summary>
    uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get => (uint)PayloadType; }
  }
}
