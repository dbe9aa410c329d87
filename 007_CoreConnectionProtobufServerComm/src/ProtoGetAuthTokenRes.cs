/*
 * Defines the protobuf-net reply that carries an auth token, with a payload type tag that falls
 * back to PROTO_GET_AUTH_TOKEN_RES when unassigned. The token is required, so protobuf-net writes
 * it on every serialization.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoGetAuthTokenRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Nullable so that ShouldSerializePayloadType can tell an assigned tag from the fallback.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_GET_AUTH_TOKEN_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_AUTH_TOKEN_RES;
      set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();
    
    /// <summary>
    /// A plain auto-property with no default fallback; it stays null until assigned.
    /// </summary>
    [ProtoMember(2, Name="token", IsRequired=true)]
    public string Token { get; set; }

    /// <summary>
    /// The checked cast throws OverflowException for a negative enum value.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    /// <summary>
    /// The token is logged through SecureProperty, not the plain Property.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.SecureProperty(this.Token, "Token");
  }
}
