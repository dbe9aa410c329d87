/*
 * Defines a protobuf-net response returning ProtoDeal entries and a required HasMore flag. Its
 * payload type tag defaults to PROTO_MANAGER_DEAL_LIST_RES when unset. Log reports the list and
 * the flag.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoManagerDealListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    /// <summary>
    /// Keeps wire fields not declared in this contract; GetExtensionObject creates it lazily.
    /// </summary>
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_DEAL_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_DEAL_LIST_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name = @"deal")]
    public List<ProtoDeal> Deal { get; } = new List<ProtoDeal>();

    /// <summary>
    /// Because the field is required, protobuf-net writes it on every serialization, so a false
    /// value still appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"hasMore")]
    public bool HasMore { get; set; }
    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .ListProperty(Deal, nameof(Deal))
            .Property(HasMore, nameof(HasMore));
    }
  }
}
