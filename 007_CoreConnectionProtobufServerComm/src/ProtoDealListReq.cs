/*
 * Wire contract for a request listing deals in a time window, with an optional row limit and a
 * status filter list marked obsolete. Both window bounds are required. MaxRows uses a nullable
 * backing field, so an unset limit is left off the wire yet reads as 0. Log lists the status
 * entries, passes MaxRows together with its set flag, and formats both bounds as timestamps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoDealListReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DEAL_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEAL_LIST_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"fromTimestamp", IsRequired = true)]
    public long FromTimestamp { get; set; }
    [global::ProtoBuf.ProtoMember(3, Name=@"toTimestamp", IsRequired = true)]
    public long ToTimestamp { get; set; }

    /// <summary>
    /// Created once with no setter, so protobuf-net adds entries to this list on deserialization.
    /// The Obsolete attribute makes every reference, including the one in Log, compile with a
    /// warning.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"dealStatus")]
    [System.Obsolete()]
    public List<ProtoDealStatus> DealStatus { get; } = new List<ProtoDealStatus>();

    /// <summary>
    /// Null means no limit was sent. The getter maps null to 0, so MaxRows alone cannot tell an
    /// unset limit from an explicit 0; this is why Log also passes ShouldSerializeMaxRows().
    /// </summary>
    private int? __pbn__MaxRows;
    [global::ProtoBuf.ProtoMember(5, Name=@"maxRows")]
    public int MaxRows
    {
      get { return __pbn__MaxRows ?? default; }
      set { __pbn__MaxRows = value; }
    }
    public bool ShouldSerializeMaxRows() => __pbn__MaxRows != null;
    public void ResetMaxRows() => __pbn__MaxRows = null;

      public void Log(IProtoLogBuilder builder) => builder
          .ListProperty(DealStatus, nameof(DealStatus))
          .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
          .Property(MaxRows, ShouldSerializeMaxRows(), nameof(MaxRows))
          .TimestampProperty(ToTimestamp, nameof(ToTimestamp));

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
