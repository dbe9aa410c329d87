/*
 * Defines the protobuf-net reply to a successful live account creation, carrying the new login
 * number and a password hash. Both are required, so protobuf-net writes them even when zero or
 * default. Log records the login plainly and the hash through SecureProperty.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoCreateLiveAccountRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_LIVE_ACCOUNT_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_LIVE_ACCOUNT_RES;
      set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();
    
    /// <summary>
    /// A plain auto-property: there is no way to tell a sent 0 from an unset one.
    /// </summary>
    [ProtoMember(2, Name="login", IsRequired=true)]
    public long Login { get; set; }
    
    [ProtoMember(3, Name="passwordHash", IsRequired=true)]
    public string PasswordHash { get; set; }

    /// <summary>
    /// The checked cast throws OverflowException for a negative enum value.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.Property(this.Login, "Login");
      protoLogger.SecureProperty(this.PasswordHash, "PasswordHash");
    }
  }
}
