/*
 * Request to change a broker's short title, carrying the broker name and the new title as required
 * strings. Its field layout and logging match the change event. The differences are its payload
 * type default and the fact that it exposes that type as a uint through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDManagerChangeShortBrokerTitleReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_CHANGE_SHORT_BROKER_TITLE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CHANGE_SHORT_BROKER_TITLE_REQ;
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
      builder.Property(this.BrokerName, nameof (this.BrokerName)).Property(this.BrokerTitleShort, nameof (this.BrokerTitleShort));
    }

    /// <summary>
    /// The enum is converted with overflow checking. Any value from 0 up to uint.MaxValue converts
    /// unchanged, and an out-of-range value throws OverflowException.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
