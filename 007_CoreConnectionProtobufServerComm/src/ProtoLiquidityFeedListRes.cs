/*
 * Defines a protobuf-net response carrying a repeated list of ProtoLiquidityFeed entries and a
 * payload type tag. The tag falls back to PROTO_LIQUIDITY_FEED_LIST_RES when unset. Log reports
 * only the feed list.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoLiquidityFeedListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    /// <summary>
    /// Stores wire fields not declared here; GetExtensionObject creates it on demand.
    /// </summary>
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_LIST_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// The list is get-only and created with the object, so protobuf-net fills the existing list on
    /// deserialization, and an empty list sends nothing for field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"feed")]
    public List<ProtoLiquidityFeed> Feed { get; } = new List<ProtoLiquidityFeed>();

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.ListProperty(Feed, nameof(Feed));
    }
  }
}
