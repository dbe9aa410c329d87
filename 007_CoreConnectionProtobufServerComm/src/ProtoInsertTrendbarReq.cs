/*
 * Defines the insert-trendbar request: the required symbol id and timeframe, and a repeated list
 * of ProtoInsertTrendbar entries under field 4. Log passes the symbol id, timeframe and list to a
 * log builder. The matching response, ProtoInsertTrendbarRes, returns its errors as a separate
 * list.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoInsertTrendbarReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INSERT_TRENDBAR_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INSERT_TRENDBAR_REQ;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(SymbolId, "SymbolId")
        .Property(Timeframe, "Timeframe")
        .ListProperty(Trendbar, "Trendbar");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
    /// <summary>
    /// Starts at M_1, so a request built without setting it still carries a timeframe on the wire,
    /// because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"timeframe")]
    public ProtoTimeframe Timeframe { get; set; } = ProtoTimeframe.M_1;

    /// <summary>
    /// Never null. An empty list writes no field-4 entries, which is how a repeated field encodes
    /// an empty batch.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"trendbar")]
    public List<ProtoInsertTrendbar> Trendbar { get; } = new List<ProtoInsertTrendbar>();

  }
}
