/*
 * Request message listing broker names as a repeated string field 2, plus the optional payload
 * type. Log passes the whole list to the builder's ListProperty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDGetShortBrokerTitleReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_SHORT_BROKER_TITLE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_SHORT_BROKER_TITLE_REQ;
      set => this.__pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    /// <summary>
    /// The list is created with the object and has no setter, so it is never null. Callers and the
    /// deserializer add to this same instance, and an empty list puts nothing for field 2 on the
    /// wire.
    /// </summary>
    [ProtoMember(2, Name = @"brokerName")]
    public List<string> BrokerName { get; } = new List<string>();

    public void Log(IProtoLogBuilder builder)
    {
      builder.ListProperty<string>((IList<string>) this.BrokerName, nameof (this.BrokerName));
    }

    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
