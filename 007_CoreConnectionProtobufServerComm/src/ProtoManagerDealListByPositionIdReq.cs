/*
 * Defines a protobuf-net request naming one position id and a timestamp range, all three as
 * required fields, plus a payload type tag that defaults when unset. It implements
 * IProtoPositionListRequest. Log writes the timestamps through TimestampProperty and the id
 * through Property.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoManagerDealListByPositionIdReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoPositionListRequest
  {
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_DEAL_LIST_BY_POSITION_ID_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_DEAL_LIST_BY_POSITION_ID_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Required fields 2 to 4 are written on every serialization, so on a fresh instance they go
    /// out as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"positionId")]
    public long PositionId { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
    public long FromTimestamp { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"toTimestamp")]
    public long ToTimestamp { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        // Names are logged in alphabetical order. No ShouldSerialize flag is passed, since these
        // fields are always present.
        builder
            .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
            .Property(PositionId, nameof(PositionId))
            .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }
}
