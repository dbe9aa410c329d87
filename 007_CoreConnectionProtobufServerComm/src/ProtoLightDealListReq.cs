/*
 * Wire contract for a light deal-list request over a time window, with an optional row cap. It
 * mirrors the full deal-list request without the status filter, so MaxRows is field 4 here and
 * field 5 there. The wire layout follows these numbers, not the property names.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoLightDealListReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"fromTimestamp", IsRequired = true)]
    public long FromTimestamp { get; set; }
    [global::ProtoBuf.ProtoMember(3, Name=@"toTimestamp", IsRequired = true)]
    public long ToTimestamp { get; set; }

    /// <summary>
    /// When unset, the field is left off the wire and reads back as 0. For example, a request built
    /// with only the two bounds encodes fields 2 and 3, plus field 1 only if PayloadType was set.
    /// </summary>
    private int? __pbn__MaxRows;
    [global::ProtoBuf.ProtoMember(4, Name=@"maxRows")]
    public int MaxRows
    {
      get { return __pbn__MaxRows ?? default; }
      set { __pbn__MaxRows = value; }
    }
    public bool ShouldSerializeMaxRows() => __pbn__MaxRows != null;
    public void ResetMaxRows() => __pbn__MaxRows = null;

      public void Log(IProtoLogBuilder builder) => builder
          .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
          .Property(MaxRows, ShouldSerializeMaxRows(), nameof(MaxRows))
          .TimestampProperty(ToTimestamp, nameof(ToTimestamp));

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
