/*
 * Defines the protobuf-net response that returns a one-time data token as a required string.
 * PayloadType defaults to the response code and is only serialized once assigned. IHasPayloadType
 * exposes that code as a uint. Log hands the token to the builder.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDGetOneTimeDataTokenRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The extension store is created through this ref on demand and keeps fields this class does
    /// not declare.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_ONETIME_DATATOKEN_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // A decoded message without field 1 still reports the response code through this fallback.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_ONETIME_DATATOKEN_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"oneTimeDataToken", IsRequired = true)]
    public string OneTimeDataToken { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// The token goes through SecureProperty rather than Property, unlike the fields of the other
    /// messages here.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger
      .SecureProperty(OneTimeDataToken, "OneTimeDataToken");
  }

}
