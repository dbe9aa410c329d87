/*
 * Request message that sends a one-time token and a broker name, both marked required, together
 * with optional client agent, app name and device name strings. The optional strings keep null as
 * unassigned, so their getters never return null while the ShouldSerialize methods still report
 * whether a value was set. Log writes every field to the builder. The token goes through
 * SecureProperty, and the two required strings go through the Property overload that takes no
 * set-flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDBrokerOneTimeTokenAuthCtidReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private string __pbn__ClientAgent;
    private string __pbn__AppName;
    private string __pbn__DeviceName;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_AUTHCTID_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_AUTHCTID_REQ;
      set => this.__pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    /// <summary>
    /// IsRequired marks field 2 as required rather than optional. Unlike the optional strings, this
    /// property has no null fallback, so the getter returns null until a value is assigned.
    /// </summary>
    [ProtoMember(2, Name = @"oneTimeToken", IsRequired = true)]
    public string OneTimeToken { get; set; }

    [ProtoMember(3, Name = @"brokerName", IsRequired = true)]
    public string BrokerName { get; set; }

    [ProtoMember(4, Name = @"clientAgent")]
    [DefaultValue("")]
    public string ClientAgent
    {
      // Setting null here has the same effect as ResetClientAgent.
      get => this.__pbn__ClientAgent ?? "";
      set => this.__pbn__ClientAgent = value;
    }
    public bool ShouldSerializeClientAgent() => this.__pbn__ClientAgent != null;
    public void ResetClientAgent() => this.__pbn__ClientAgent = (string) null;

    [ProtoMember(5, Name = @"appName")]
    [DefaultValue("")]
    public string AppName
    {
      get => this.__pbn__AppName ?? "";
      set => this.__pbn__AppName = value;
    }
    public bool ShouldSerializeAppName() => this.__pbn__AppName != null;
    public void ResetAppName() => this.__pbn__AppName = (string) null;

    [ProtoMember(6, Name = @"deviceName")]
    [DefaultValue("")]
    public string DeviceName
    {
      get => this.__pbn__DeviceName ?? "";
      set => this.__pbn__DeviceName = value;
    }
    public bool ShouldSerializeDeviceName() => this.__pbn__DeviceName != null;
    public void ResetDeviceName() => this.__pbn__DeviceName = (string) null;

    public void Log(IProtoLogBuilder builder)
    {
      // Fields are logged alphabetically by name rather than in field-number order: AppName,
      // BrokerName, ClientAgent, DeviceName, then OneTimeToken.
      builder.Property(this.AppName, this.ShouldSerializeAppName(), nameof (this.AppName)).Property(this.BrokerName, nameof (this.BrokerName)).Property(this.ClientAgent, this.ShouldSerializeClientAgent(), nameof (this.ClientAgent)).Property(this.DeviceName, this.ShouldSerializeDeviceName(), nameof (this.DeviceName)).SecureProperty(this.OneTimeToken, nameof (this.OneTimeToken));
    }

    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
