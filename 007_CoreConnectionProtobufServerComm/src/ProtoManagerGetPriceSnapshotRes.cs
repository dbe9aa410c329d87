/*
 * Wire contract for the manager-side price snapshot reply: a required symbol id plus separate
 * lists of quote entries and depth entries. Through IResponseContainer the message serves as its
 * own response, so GetResponse simply returns the instance. Log records the symbol id and asks the
 * builder for the CountOnly form of both lists, depth before quote.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract()]
  public class ProtoManagerGetPriceSnapshotRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject,
    IResponseContainer<ProtoManagerGetPriceSnapshotRes>
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_PRICE_SNAPSHOT_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_PRICE_SNAPSHOT_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"symbolId", IsRequired = true)]
    public long SymbolId { get; set; }

    /// <summary>
    /// Quote entries and depth entries travel in separate repeated fields, 3 and 4. Both lists have
    /// no setter and start empty, so a snapshot with no entries encodes as the tag (if set) and the
    /// symbol id alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"quoteSnapshotEntry")]
    public List<ProtoQuoteSnapshotEntry> QuoteSnapshotEntry { get; } = new List<ProtoQuoteSnapshotEntry>();

    [global::ProtoBuf.ProtoMember(4, Name=@"depthSnapshotEntry")]
    public List<ProtoDepthSnapshotEntry> DepthSnapshotEntry { get; } = new List<ProtoDepthSnapshotEntry>();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger
          .Property(SymbolId, nameof(SymbolId))
          .ListProperty(DepthSnapshotEntry, nameof(DepthSnapshotEntry), ListPropertyOptions.CountOnly)
          .ListProperty(QuoteSnapshotEntry, nameof(QuoteSnapshotEntry), ListPropertyOptions.CountOnly);
    }
    /// <summary>
    /// The container and the response are the same object, so a change made through either
    /// reference shows through the other.
    /// </summary>
    public ProtoManagerGetPriceSnapshotRes GetResponse() => this;
  }
}
