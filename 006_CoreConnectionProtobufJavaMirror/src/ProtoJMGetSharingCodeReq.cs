/*
 * Request naming a plant and a trader login, both required, for which a sharing code is wanted.
 * Log writes both fields without presence flags, and the payload type falls back to this message's
 * own value when unset.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMGetSharingCodeReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_SHARING_CODE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_SHARING_CODE_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"plantId")]
    public string PlantId { get; set; }

    /// <summary>
    /// TraderLogin is a non-nullable long, so an unset login cannot be told apart from 0. Because
    /// the member is required, it is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"traderLogin")]
    public long TraderLogin { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(PlantId, "PlantId")
            .Property(TraderLogin, "TraderLogin");
    }

    /// <summary>
    /// checked turns a negative enum value into an OverflowException rather than a wrapped uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
  }

}
