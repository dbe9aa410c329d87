/*
 * Defines a protobuf-net response holding a page of ProtoCMirrorDeal entries plus a HasMore flag.
 * Its payload type tag reads as PROTO_DEAL_LIST_FOR_CMIRROR_RES when unset. Log reports the deal
 * list and the flag.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoDealListForCMirrorRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DEAL_LIST_FOR_CMIRROR_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEAL_LIST_FOR_CMIRROR_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name = @"deal")]
    public List<ProtoCMirrorDeal> Deal { get; } = new List<ProtoCMirrorDeal>();

    /// <summary>
    /// Because the field is required, protobuf-net writes it even when it is false, so a reader
    /// sees an explicit false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"hasMore")]
    public bool HasMore { get; set; }
    /// <summary>
    /// This casts the enum getter, so an unset payload type still yields the default tag as a uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder builder)
    {
        builder
            .ListProperty(Deal, nameof(Deal))
            .Property(HasMore, nameof(HasMore));
    }
  }
}
