/*
 * Defines the protobuf-net request that presents a token for market data authorization. The
 * payload type falls back to PROTO_MARKET_DATA_AUTH_REQ when unassigned, and the required token is
 * written on every serialization.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoMarketDataAuthReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Nullable so that ShouldSerializePayloadType can tell an assigned tag from the fallback.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_MARKET_DATA_AUTH_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MARKET_DATA_AUTH_REQ;
      set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();
    
    /// <summary>
    /// Shares field number 2 and name with the token in ProtoGetAuthTokenRes, but the two are
    /// separate classes.
    /// </summary>
    [ProtoMember(2, Name="token", IsRequired=true)]
    public string Token { get; set; }

    /// <summary>
    /// The checked cast throws OverflowException if the enum value is negative.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    /// <summary>
    /// The token is logged through SecureProperty, the same as in ProtoGetAuthTokenRes.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.SecureProperty(this.Token, "Token");
  }
}
