/*
 * Response returning a sharing code. The code is optional, and its nullable backing field records
 * whether it was received. The getter yields an empty string when it was not, and Log passes the
 * presence flag to the builder alongside the value.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMGetSharingCodeRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_SHARING_CODE_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_SHARING_CODE_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    private string __pbn__SharingCode;
    [global::ProtoBuf.ProtoMember(2, Name=@"sharingCode")]
    [global::System.ComponentModel.DefaultValue("")]
    public string SharingCode
    {
      // Example: a response decoded without tag 2 leaves the backing field null, so SharingCode
      // returns "" while ShouldSerializeSharingCode returns false. Assigning "" explicitly makes
      // the flag true and causes tag 2 to be written.
      get => __pbn__SharingCode ?? "";
      set => __pbn__SharingCode = value;
    }
    public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
    public void ResetSharingCode() => __pbn__SharingCode = null;

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(SharingCode, ShouldSerializeSharingCode(), "SharingCode");
    }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
  }

}
