/*
 * Defines the delete-trendbar response, a message whose only declared field is its payload type.
 * Any fields protobuf-net does not recognise are kept in the extension data. Unlike the request,
 * it does not implement ILoggableProtoObject, so it offers no Log method.
 */
namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoDeleteTrendbarRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DELETE_TRENDBAR_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DELETE_TRENDBAR_RES;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
/// <summary>
/// The enum is cast to int and then, under checked, to uint, so a negative enum value throws
/// OverflowException instead of wrapping. For example, -1 throws rather than becoming 4294967295.
/// </summary>
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
    }
}
