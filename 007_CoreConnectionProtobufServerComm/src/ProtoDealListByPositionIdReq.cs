/*
 * Wire contract for a request listing the deals of one position within a time window. The position
 * id and both window bounds are required, so protobuf-net writes them even when they are zero. The
 * type tag keeps the usual pattern of a constant fallback and omission until set. Log records the
 * two bounds through the builder's timestamp form and the id as a plain property, in the order
 * from, position, to.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoDealListByPositionIdReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DEAL_LIST_BY_POSITION_ID_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEAL_LIST_BY_POSITION_ID_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"positionId", IsRequired = true)]
    public long PositionId { get; set; }
    /// <summary>
    /// FromTimestamp and ToTimestamp are taken as given; nothing here compares them or checks their
    /// order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"fromTimestamp", IsRequired = true)]
    public long FromTimestamp { get; set; }
    [global::ProtoBuf.ProtoMember(4, Name=@"toTimestamp", IsRequired = true)]
    public long ToTimestamp { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.TimestampProperty(FromTimestamp, nameof(FromTimestamp))
        .Property(PositionId, nameof(PositionId))
        .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
