/*
 * Defines the unauthorized get-tickbars response: the required symbol id, period, has-more flag
 * and symbol info, plus a repeated list of tickbars under field 4. Log hands all five to a log
 * builder, the list through ListProperty. Period uses the same ProtoTickbarPeriod type and T2
 * starting value as the request.
 */
using System.Collections.Generic;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoGetTickbarsUnauthorizedRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKBARS_UNAUTHORIZED_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKBARS_UNAUTHORIZED_RES;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"hasMore")]
    public bool HasMore { get; set; }

    /// <summary>
    /// Required, but it is a reference type with no initializer, so it is null on a new object
    /// until it is assigned or read from the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"symbolInfo")]
    public ProtoSymbolInfo SymbolInfo { get; set; }

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(HasMore, "HasMore")
        .Property(Period, "Period")
        .Property(SymbolId, "SymbolId")
        .Property(SymbolInfo, "SymbolInfo")
        .ListProperty(Tickbar, "Tickbar");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"period")]
    public ProtoTickbarPeriod Period { get; set; } = ProtoTickbarPeriod.T2;

    /// <summary>
    /// Get-only and created with the object, so it is never null. Deserialization adds tickbars
    /// into this instance, and callers fill it with Add rather than by assigning a new list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"tickbar")]
    public List<ProtoTickbar> Tickbar { get; } = new List<ProtoTickbar>();

  }
}
