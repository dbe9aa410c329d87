/*
 * Defines the unauthorized get-tickbars request. Its required fields are symbol id, period, trader
 * id, environment and plant id, and its optional fields are from and to timestamps and a count.
 * Each optional field keeps a nullable backing value, so its getter yields 0 when unset, while its
 * ShouldSerialize method tells protobuf-net, and Log, whether a value was actually given. Log
 * writes the fields in alphabetical order of their names and passes those presence flags alongside
 * the optional ones.
 */
namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoGetTickbarsUnauthorizedReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKBARS_UNAUTHORIZED_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKBARS_UNAUTHORIZED_REQ;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

    /// <summary>
    /// Unset and explicitly set to 0 read the same through this getter, and only
    /// ShouldSerializeFromTimestamp tells them apart. ResetFromTimestamp drops the field from the
    /// next serialization.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"fromTimestamp")]
    public long FromTimestamp
    {
      get => __pbn__FromTimestamp.GetValueOrDefault();
      set => __pbn__FromTimestamp = value;
    }
    private long? __pbn__FromTimestamp;
    public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
    public void ResetFromTimestamp() => __pbn__FromTimestamp = null;

    [global::ProtoBuf.ProtoMember(5, Name = @"toTimestamp")]
    public long ToTimestamp
    {
      get => __pbn__ToTimestamp.GetValueOrDefault();
      set => __pbn__ToTimestamp = value;
    }
    private long? __pbn__ToTimestamp;
    public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
    public void ResetToTimestamp() => __pbn__ToTimestamp = null;

    /// <summary>
    /// Presence is tracked by the nullable backer rather than by the value, so ShouldSerializeCount
    /// becomes true as soon as Count = 0 is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"count")]
    public uint Count
    {
      get => __pbn__Count.GetValueOrDefault();
      set => __pbn__Count = value;
    }
    private uint? __pbn__Count;
    public bool ShouldSerializeCount() => __pbn__Count != null;
    public void ResetCount() => __pbn__Count = null;

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"traderId")]
    public long TraderId { get; set; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"environment")]
    public string Environment { get; set; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"plantId")]
    public string PlantId { get; set; }

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Each TimestampProperty call receives the raw long together with its presence flag, so the
      // builder gets both an unset timestamp's 0 and the fact that it was never given.
      builder
        .Property(Count, ShouldSerializeCount(), "Count")
        .Property(Environment, "Environment")
        .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), "FromTimestamp")
        .Property(Period, "Period")
        .Property(PlantId, "PlantId")
        .Property(SymbolId, "SymbolId")
        .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
        .Property(TraderId, "TraderId");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
    /// <summary>
    /// Declared after Log, but tag 3 rather than source position fixes its place in the message. A
    /// new object starts at T2, and because the field is required it is written even when left
    /// there.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"period")]
    public ProtoTickbarPeriod Period { get; set; } = ProtoTickbarPeriod.T2;

  }
}
