/*
 * Defines the social hist stats event, a message made of the payload type and a repeated list of
 * ProtoSocialHistTraderStats under field 2. Log passes the list to the builder's ListProperty, and
 * IHasPayloadType exposes the payload type as a number.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSocialHistStatsEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SOCIAL_HIST_STATS_EVENT)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SOCIAL_HIST_STATS_EVENT;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// The only data field. It is get-only and starts empty, so deserialization appends each
    /// trader-stats entry to this instance, and an event with no entries still reads as an empty
    /// list, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"traderStats")]
    public List<ProtoSocialHistTraderStats> TraderStats { get; } = new List<ProtoSocialHistTraderStats>();

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .ListProperty(TraderStats, "TraderStats");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
  }
}
