/*
 * Defines the unauthorized trendbar-list response: a repeated list of ProtoTrendbar under field 2,
 * an optional trendbar type under field 3 and the required symbol info under field 4. Log passes
 * the symbol info, the list, and the type with its presence flag to the builder.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTrendbarListUnauthorizedRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRENDBAR_LIST_UNAUTHORIZED_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRENDBAR_LIST_UNAUTHORIZED_RES;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Get-only and created empty, and deserialization adds each trendbar here, so reading a
    /// response never yields a null list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"trendbar")]
    public List<ProtoTrendbar> Trendbar { get; } = new List<ProtoTrendbar>();

    /// <summary>
    /// As with the request's type field, the getter falls back to REGULAR_OHLC when unset. Code
    /// comparing Type therefore cannot tell an omitted field from an explicit REGULAR_OHLC without
    /// calling ShouldSerializeType.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type")]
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
    /// A required reference with no initializer, so it stays null on a newly constructed response
    /// until it is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"symbolInfo")]
    public ProtoSymbolInfo SymbolInfo { get; set; }

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(SymbolInfo, "SymbolInfo")
        .ListProperty(Trendbar, "Trendbar")
        .Property(Type, ShouldSerializeType(), "Type");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
  }
}
