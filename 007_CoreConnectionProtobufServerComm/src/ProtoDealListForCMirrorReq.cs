/*
 * Defines a protobuf-net request for one trader's deals between two timestamps, with an optional
 * row limit and an optional closing-deals filter. Each optional field keeps a nullable backing
 * value, so its ShouldSerialize method can tell an unset field from an explicit default. Log
 * reports those flags along with the values.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoDealListForCMirrorReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// The field is null until set, and the getter then returns PROTO_DEAL_LIST_FOR_CMIRROR_REQ.
    /// While it is null, ShouldSerializePayloadType keeps field 1 off the wire.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DEAL_LIST_FOR_CMIRROR_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEAL_LIST_FOR_CMIRROR_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// IsRequired makes protobuf-net write fields 2 to 4 on every serialization, even when the
    /// value is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"traderId")]
    public long TraderId { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
    public long FromTimestamp { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"toTimestamp")]
    public long ToTimestamp { get; set; }

    /// <summary>
    /// MaxRows reads 0 when unset. For example, after ResetMaxRows the getter returns 0 but
    /// ShouldSerializeMaxRows is false, so field 5 is not sent; setting 0 explicitly does send it.
    /// </summary>
    private int? __pbn__MaxRows;
    [global::ProtoBuf.ProtoMember(5, Name = @"maxRows")]
    public int MaxRows
    {
      get { return __pbn__MaxRows ?? default(int); }
      set { __pbn__MaxRows = value; }
    }
    public bool ShouldSerializeMaxRows() => __pbn__MaxRows != null;
    public void ResetMaxRows() => __pbn__MaxRows = null;

    private bool? __pbn__ClosingDealsOnly;
    [global::ProtoBuf.ProtoMember(6, Name = @"closingDealsOnly")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ClosingDealsOnly
    {
      get { return __pbn__ClosingDealsOnly ?? default(bool); }
      set { __pbn__ClosingDealsOnly = value; }
    }
    public bool ShouldSerializeClosingDealsOnly() => __pbn__ClosingDealsOnly != null;
    public void ResetClosingDealsOnly() => __pbn__ClosingDealsOnly = null;

    public void Log(IProtoLogBuilder builder)
    {
        // Properties are passed in alphabetical order of name, and each optional one carries its
        // ShouldSerialize result beside the value.
        builder
            .Property(ClosingDealsOnly, ShouldSerializeClosingDealsOnly(), nameof(ClosingDealsOnly))
            .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
            .Property(MaxRows, ShouldSerializeMaxRows(), nameof(MaxRows))
            .TimestampProperty(ToTimestamp, nameof(ToTimestamp))
            .Property(TraderId, nameof(TraderId));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }
}
