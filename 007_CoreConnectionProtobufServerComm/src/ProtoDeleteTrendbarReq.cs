/*
 * Defines the delete-trendbar request message that protobuf-net reads and writes. Field 1 holds
 * the payload type, fields 2 and 3 hold the required symbol id and timeframe, and field 4 holds an
 * optional array of timestamps. Log passes the symbol id, timeframe and timestamps to a log
 * builder. The explicit IHasPayloadType member exposes the payload type as an unsigned number.
 */
using Core.Connection.Protobuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoDeleteTrendbarReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DELETE_TRENDBAR_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DELETE_TRENDBAR_REQ;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    /// <summary>
    /// protobuf-net calls ShouldSerializePayloadType to decide whether to write field 1, so the
    /// field goes on the wire only after a setter call. ResetPayloadType returns the field to the
    /// unset, defaulted state.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

    /// <summary>
    /// Has no initializer, so it stays null until it is assigned or filled by deserialization, and
    /// Log receives it as it is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"timestamp")]
    public long[] Timestamp { get; set; }

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(SymbolId, "SymbolId")
        .Property(Timeframe, "Timeframe")
        .ListProperty(Timestamp, "Timestamp");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"timeframe")]
    public ProtoTimeframe Timeframe { get; set; } = ProtoTimeframe.M_1;

  }
}
