/*
 * Wire contract for the trader-side price snapshot reply: a required symbol id and one list of
 * depth snapshot entries at field 3. Unlike the manager reply, it has no quote entry list. Its
 * field 3 holds depth entries, whereas field 3 of the manager reply holds quote entries. It acts
 * as its own response container, and Log records the symbol id with the CountOnly form of the
 * entry list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract()]
  public class ProtoTraderGetPriceSnapshotRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IResponseContainer<ProtoTraderGetPriceSnapshotRes>
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_PRICE_SNAPSHOT_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_PRICE_SNAPSHOT_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"symbolId", IsRequired = true)]
    public long SymbolId { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"snapshotEntry")]
    public List<ProtoDepthSnapshotEntry> SnapshotEntry { get; } = new List<ProtoDepthSnapshotEntry>();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger
          .Property(SymbolId, nameof(SymbolId))
          .ListProperty(SnapshotEntry, nameof(SnapshotEntry), ListPropertyOptions.CountOnly);
    }
    /// <summary>
    /// Hands back this same instance with no copy, so later edits to the message show through the
    /// returned reference.
    /// </summary>
    public ProtoTraderGetPriceSnapshotRes GetResponse() => this;
  }
}
