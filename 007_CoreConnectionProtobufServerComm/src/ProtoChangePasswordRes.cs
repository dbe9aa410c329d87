/*
 * Wire contract for a change-password success reply. Like the error reply, it carries only the
 * type tag, which falls back to the success constant.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoChangePasswordRes : global::ProtoBuf.IExtensible, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_PASSWORD_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_PASSWORD_RES; }
      set { __pbn__PayloadType = value; }
    }
    /// <summary>
    /// Returns false for a freshly created object, so a reply built without touching PayloadType is
    /// encoded with no field 1 and still reads as the success reply through the getter's fallback.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
