/*
 * Response to the token authentication request, carrying the manager record as a nested message
 * under tag 2. The Manager property is marked Obsolete, yet it is still serialized and logged as a
 * whole object.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMManagerTokenAuthRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_MANAGER_TOKEN_AUTH_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_TOKEN_AUTH_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Manager has no ShouldSerialize method. protobuf-net leaves a null reference off the wire,
    /// and Log receives the reference as it is.
    /// </summary>
    [global::System.Obsolete]
    [global::ProtoBuf.ProtoMember(2, Name = @"manager")]
    public ProtoCHManager Manager { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.Property(Manager, "Manager");
    }
  }

}
