/*
 * Defines the protobuf-net request and response for fetching click statistics of marketing links.
 * The request carries link ids as a repeated long field held in a settable array, and the response
 * returns a list of per-link statistics. Each message keeps its payload type in a nullable field
 * with its own enum value as fallback, exposes it as a uint, and logs its one collection.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDMarketingGetLinkClicksReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType, global::Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_MARKETING_GET_LINK_CLICKS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => (ProtoCHPayloadType)(this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_MARKETING_GET_LINK_CLICKS_REQ);
      set => this.__pbn__PayloadType = (ProtoCHPayloadType?)value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"linkId")]
    public long[] LinkId { get; set; }

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)this.PayloadType;

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
    {
      // The cast works because a .NET array implements IList<long>, and no copy is made.
      protoLogger.ListProperty((global::System.Collections.Generic.IList<long>) this.LinkId, nameof (LinkId));
    }
  }

  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDMarketingGetLinkClicksRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType, global::Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_MARKETING_GET_LINK_CLICKS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => (ProtoCHPayloadType)(this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_MARKETING_GET_LINK_CLICKS_RES);
      set => this.__pbn__PayloadType = (ProtoCHPayloadType?)value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)this.PayloadType;

    [global::ProtoBuf.ProtoMember(2, Name=@"linkStats")]
    public global::System.Collections.Generic.List<ProtoCIDMarketingLinkStats> LinkStats { get; } = new global::System.Collections.Generic.List<ProtoCIDMarketingLinkStats>();

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
    {
      protoLogger.ListProperty((global::System.Collections.Generic.IList<ProtoCIDMarketingLinkStats>) this.LinkStats, nameof (LinkStats));
    }
  }
}
