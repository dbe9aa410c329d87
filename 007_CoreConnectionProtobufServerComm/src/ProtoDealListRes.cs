/*
 * Wire contract for the reply to a deal-list request, made of a repeated deal field and a required
 * HasMore flag. The deal list has no setter and starts empty, so a reply with no deals sends only
 * the tag (if set) and the flag. Log lists the deals first and then HasMore.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoDealListRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DEAL_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEAL_LIST_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"deal")]
    public List<ProtoDeal> Deal { get; } = new List<ProtoDeal>();

    /// <summary>
    /// Required, so false is written explicitly rather than left to a default, and a reader gets
    /// exactly the value the sender set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"hasMore", IsRequired = true)]
    public bool HasMore { get; set; }

      public void Log(IProtoLogBuilder builder) => builder
          .ListProperty(Deal, nameof(Deal))
          .Property(HasMore, nameof(HasMore));

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
