/*
 * Defines the request and response pair for obtaining a one-time token as protobuf-net messages.
 * The request sends a required redirect URL, and the response carries a redirect URL together with
 * the required token. Both fall back to their own enum value when no payload type is set and
 * expose it as a uint through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

#nullable disable
namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHVeldarixGetOneTimeTokenReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_VELDARIX_GET_ONE_TIME_TOKEN_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // An unset payload type reads as the request's own type, so callers need not assign it
      // before sending.
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_VELDARIX_GET_ONE_TIME_TOKEN_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "redirectUrl", IsRequired = true)]
    public string RedirectUrl { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.Property(RedirectUrl, nameof (RedirectUrl));

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }

  [ProtoContract]
  public class ProtoCHVeldarixGetOneTimeTokenRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_VELDARIX_GET_ONE_TIME_TOKEN_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_VELDARIX_GET_ONE_TIME_TOKEN_RES;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "redirectUrl", IsRequired = true)]
    public string RedirectUrl { get; set; }

    [ProtoMember(3, Name = "oneTimeToken", IsRequired = true)]
    public string OneTimeToken { get; set; }

    /// <summary>
    /// The token is logged through SecureProperty while the URL goes through plain Property, which
    /// lets the builder handle the token separately from ordinary values.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
      => builder.SecureProperty(OneTimeToken, nameof (OneTimeToken)).Property(RedirectUrl, nameof (RedirectUrl));

    /// <summary>
    /// The same uint cast as the request; when unset, it yields the numeric value of
    /// CH_VELDARIX_GET_ONE_TIME_TOKEN_RES.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
