/*
 * Defines the auth error response message: a payload type defaulting to
 * PROTO_TRADER_AUTH_ERROR_RES and a required result code. Logging covers only that code.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTraderAuthErrorRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoTraderAuthErrorResponse
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;

    private ProtoCSPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_ERROR_RES)]
    public ProtoCSPayloadType PayloadType
    {
      // An unset field reads as this type's own payload id, so the IHasPayloadType cast below
      // yields it unless another value was assigned.
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_ERROR_RES;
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
    /// Required, so it is written even when it holds the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"errorCode")]
    public ProtoResultCode ErrorCode { get; set; }

    uint IHasPayloadType.PayloadType
    {
      get { return (uint) PayloadType; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.Property(ErrorCode, nameof(ErrorCode));
    }
  }
}
