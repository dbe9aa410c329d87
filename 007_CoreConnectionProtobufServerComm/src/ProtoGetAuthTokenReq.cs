/*
 * Defines the protobuf-net request for an auth token; it carries only the payload type tag, which
 * falls back to PROTO_GET_AUTH_TOKEN_REQ when unassigned. It has no Log method, unlike the
 * messages with data fields.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoGetAuthTokenReq : IExtensible, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_GET_AUTH_TOKEN_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_AUTH_TOKEN_REQ;
      set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();

    /// <summary>
    /// The checked cast throws OverflowException if the enum value is negative.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);
  }
}
