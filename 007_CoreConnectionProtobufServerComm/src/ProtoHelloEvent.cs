/*
 * Defines a hello event message whose only member is its payload type, which reads as
 * PROTO_HELLO_EVENT when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoHelloEvent : global::ProtoBuf.IExtensible, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Null on a fresh instance, so the payload type is reported but not serialized until it is
    /// assigned.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_HELLO_EVENT)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_HELLO_EVENT;
      set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType()
    {
      return __pbn__PayloadType != null;
    }

    public void ResetPayloadType()
    {
      __pbn__PayloadType = null;
    }

    /// <summary>
    /// Exposes the enum as uint for IHasPayloadType, so the default PROTO_HELLO_EVENT is reported
    /// even when the field is unset.
    /// </summary>
    uint IHasPayloadType.PayloadType
    {
      get { return (uint) PayloadType; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }
}
