/*
 * Wire contract for a manager-side request for one price snapshot, identified by a required id.
 * Through IRequestableById, generic request code can stamp the id with SetId without knowing the
 * concrete type, and Log reports only that id. The type tag falls back to the manager snapshot
 * request constant and is written only once set.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract()]
  public class ProtoManagerGetPriceSnapshotReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject,
    IRequestableById<ProtoManagerGetPriceSnapshotReq>
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_PRICE_SNAPSHOT_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_PRICE_SNAPSHOT_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"priceSnapshotId", IsRequired = true)]
    public long PriceSnapshotId { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(PriceSnapshotId, nameof(PriceSnapshotId));

    /// <summary>
    /// Overwrites any id already present. Because the field is required, an id of 0 is still sent
    /// if SetId is never called.
    /// </summary>
    public void SetId(long value) => this.PriceSnapshotId = value;
  }
}
