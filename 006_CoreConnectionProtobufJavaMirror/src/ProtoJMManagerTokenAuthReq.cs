/*
 * Manager authentication request carrying an auth token, plant id and environment, all required.
 * Tags start at 3, so tag 2 has no member here, and any value arriving under it ends up in the
 * extension data.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMManagerTokenAuthReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_TOKEN_AUTH_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_TOKEN_AUTH_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"authToken")]
    public string AuthToken { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"plantId")]
    public string PlantId { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"environment")]
    public string Environment { get; set; }

    /// <summary>
    /// checked makes the enum-to-uint cast throw OverflowException for a negative value.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
        // AuthToken has no ShouldSerialize method, so the presence flag for SecureProperty comes
        // from a null check. Environment and PlantId are logged without a flag.
        protoLogger.SecureProperty(AuthToken, AuthToken != null, "AuthToken")
            .Property(Environment, "Environment")
            .Property(PlantId, "PlantId");
    }
  }

}
