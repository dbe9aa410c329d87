/*
 * Defines the manager conversion-fee stats response, which carries one required long total
 * alongside the payload type. Log writes that total to the builder, and the payload type is
 * available as a checked unsigned number through IHasPayloadType.
 */
namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoManagerConversionFeeStatsRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CONVERSION_FEE_STATS_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_CONVERSION_FEE_STATS_RES;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Required, so it is written even when the total is 0. It is a plain long with no presence
    /// tracking, so an unset value and an explicit 0 look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"totalPnlConversionFee")]
    public long TotalPnlConversionFee { get; set; }

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(TotalPnlConversionFee, "TotalPnlConversionFee");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
    }
}
