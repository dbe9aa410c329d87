/*
 * Wire contract for a change-password error reply whose only field is its message-type tag. The
 * getter returns the error-reply constant while the nullable backing field is null.
 * ShouldSerializePayloadType then keeps field 1 off the wire, and the explicit IHasPayloadType
 * member hands the same value, as a uint, to code that dispatches on raw type numbers.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoChangePasswordErrorRes : global::ProtoBuf.IExtensible, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_PASSWORD_ERROR_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_PASSWORD_ERROR_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
