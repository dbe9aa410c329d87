/*
 * Event message announcing a broker's new short title, with the broker name and the title both
 * required. Unlike the request and response types here, it does not implement IHasPayloadType. Its
 * type can therefore be read only through the enum PayloadType property, not as a uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDManagerChangeShortBrokerTitleEvent : IExtensible, ILoggableProtoObject
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_CHANGE_SHORT_BROKER_TITLE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CHANGE_SHORT_BROKER_TITLE_EVENT;
      set => this.__pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    [ProtoMember(2, Name = @"brokerName", IsRequired = true)]
    public string BrokerName { get; set; }

    [ProtoMember(3, Name = @"brokerTitleShort", IsRequired = true)]
    public string BrokerTitleShort { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
      // Both values go through the Property overload without a set-flag, because required fields
      // have no ShouldSerialize method.
      builder.Property(this.BrokerName, nameof (this.BrokerName)).Property(this.BrokerTitleShort, nameof (this.BrokerTitleShort));
    }
  }
}
