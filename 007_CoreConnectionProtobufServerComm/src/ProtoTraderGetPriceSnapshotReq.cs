/*
 * Wire contract for a trader-side request for one price snapshot by required id. It matches the
 * manager request field for field and differs only in the fallback type tag. Because field 1 is
 * omitted until PayloadType is set, the encoded bodies of the two types are identical whenever the
 * tag is left unset. SetId lets generic code set the id, and Log reports that id.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract()]
  public class ProtoTraderGetPriceSnapshotReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType,
    IRequestableById<ProtoTraderGetPriceSnapshotReq>
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_PRICE_SNAPSHOT_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_PRICE_SNAPSHOT_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"priceSnapshotId", IsRequired = true)]
    public long PriceSnapshotId { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.Property(PriceSnapshotId, nameof(PriceSnapshotId));

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// Same role as in the manager request: this replaces PriceSnapshotId, which otherwise stays 0
    /// and is still written because it is required.
    /// </summary>
    public void SetId(long value) => PriceSnapshotId = value;
  }
}
