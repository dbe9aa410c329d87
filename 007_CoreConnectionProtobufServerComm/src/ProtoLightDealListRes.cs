/*
 * Wire contract for the reply to a light deal-list request, holding light closing-deal entries and
 * a required HasMore flag. It uses the same field numbers as the full deal-list reply (tag 1, list
 * 2, flag 3) but a different element type. Log lists the entries before HasMore.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoLightDealListRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// The list has no setter and starts empty, so callers add entries to this instance instead of
    /// assigning a list. A reply with no entries still carries HasMore.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"deal")]
    public List<ProtoLightClosingDeal> Deal { get; } = new List<ProtoLightClosingDeal>();

    [global::ProtoBuf.ProtoMember(3, Name=@"hasMore", IsRequired = true)]
    public bool HasMore { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger
        .ListProperty(Deal, nameof(Deal))
        .Property(HasMore, nameof(HasMore));
  }
}
