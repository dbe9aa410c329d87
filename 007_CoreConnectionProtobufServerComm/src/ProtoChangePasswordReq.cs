/*
 * Wire contract for a change-password request that carries two required hash strings after the
 * message-type tag. PayloadType falls back to the request constant and is written only once it has
 * been set explicitly. Both hashes are marked required, so protobuf-net writes them whatever their
 * value. Log reports each hash as "***" when present and null when absent, so the hash strings
 * themselves never reach the log builder.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoBuf.ProtoContract()]
  public class ProtoChangePasswordReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    /// <summary>
    /// Holds wire fields that this class has no member for, so protobuf-net can carry them through
    /// a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_PASSWORD_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_PASSWORD_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"oldPasswordHash", IsRequired = true)]
    public string OldPasswordHash { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"newPasswordHash", IsRequired = true)]
    public string NewPasswordHash { get; set; }
    
      uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
      public void Log(IProtoLogBuilder protoLogger) => protoLogger
          .Property(OldPasswordHash == null ? null : "***", nameof(OldPasswordHash))
          .Property(NewPasswordHash == null ? null : "***", nameof(NewPasswordHash));
  }
}
