/*
 * Response to the one-time-token request, carrying a required profile message and a required
 * reconnect token alongside the optional payload type. Log hands the profile object to the builder
 * as a whole and passes the reconnect token through SecureProperty.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDBrokerOneTimeTokenAuthCtidRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_AUTHCTID_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // On a freshly built instance this returns CID_BROKER_ONE_TIME_TOKEN_AUTHCTID_RES even
      // though nothing is stored.
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_AUTHCTID_RES;
      set => this.__pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    /// <summary>
    /// Both required members are plain auto-properties, so they stay null until set. Their getters
    /// supply no default the way PayloadType does.
    /// </summary>
    [ProtoMember(2, Name = @"profile", IsRequired = true)]
    public ProtoCHCtidProfile Profile { get; set; }

    [ProtoMember(3, Name = @"reconnectToken", IsRequired = true)]
    public string ReconnectToken { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
      builder.Property(this.Profile, nameof (this.Profile)).SecureProperty(this.ReconnectToken, nameof (this.ReconnectToken));
    }

    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
