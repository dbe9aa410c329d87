/*
 * Defines the unauthorized trendbar-list request, which mirrors the get-tickbars request but takes
 * a ProtoTimeframe period and adds an optional trendbar type. Its required fields are symbol id,
 * period, trader id, environment and plant id. From timestamp, to timestamp, count and type are
 * optional, and each has a nullable backer with ShouldSerialize and Reset methods. When unset, the
 * optional getters return a fallback (0 for the numbers, REGULAR_OHLC for type), while Log
 * forwards the presence flags so the builder knows which values were given.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTrendbarListUnauthorizedReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRENDBAR_LIST_UNAUTHORIZED_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRENDBAR_LIST_UNAUTHORIZED_REQ;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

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
    /// Assigning 0 is not the same as never assigning: both read as 0, but only the first makes
    /// ShouldSerializeCount true.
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

    /// <summary>
    /// Unset and REGULAR_OHLC read the same through the getter. ShouldSerializeType is true only
    /// after a setter call, so setting REGULAR_OHLC explicitly still marks the field present, and
    /// ResetType clears it again.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"type")]
    [global::System.ComponentModel.DefaultValue(ProtoTrendbarType.REGULAR_OHLC)]
    public ProtoTrendbarType Type
    {
      get => __pbn__Type ?? ProtoTrendbarType.REGULAR_OHLC;
      set => __pbn__Type = value;
    }
    private ProtoTrendbarType? __pbn__Type;
    public bool ShouldSerializeType() => __pbn__Type != null;
    public void ResetType() => __pbn__Type = null;

    /// <summary>
    /// A required plain long: a new object has TraderId 0 and writes that 0 unless it is set, with
    /// nothing recording whether it was assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"traderId")]
    public long TraderId { get; set; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"environment")]
    public string Environment { get; set; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"plantId")]
    public string PlantId { get; set; }

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Entries follow the alphabetical order of the names rather than tag order. Type, Count and
      // both timestamps carry their presence flags, and the rest are logged as plain values.
      builder
        .Property(Count, ShouldSerializeCount(), "Count")
        .Property(Environment, "Environment")
        .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), "FromTimestamp")
        .Property(Period, "Period")
        .Property(PlantId, "PlantId")
        .Property(SymbolId, "SymbolId")
        .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
        .Property(TraderId, "TraderId")
        .Property(Type, ShouldSerializeType(), "Type");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
    /// <summary>
    /// Uses ProtoTimeframe starting at M_1, unlike the tickbar request's ProtoTickbarPeriod, so a
    /// period from one request type cannot be assigned to the other without mapping between the
    /// enums.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"period")]
    public ProtoTimeframe Period { get; set; } = ProtoTimeframe.M_1;

  }
}
