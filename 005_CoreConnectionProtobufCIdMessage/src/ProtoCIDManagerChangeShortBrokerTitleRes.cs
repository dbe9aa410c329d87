/*
 * Response to the short-title change request, holding nothing but its optional payload type. It
 * implements neither ILoggableProtoObject nor a Log method, so the builder receives no fields from
 * it.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDManagerChangeShortBrokerTitleRes : IExtensible, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_CHANGE_SHORT_BROKER_TITLE_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CHANGE_SHORT_BROKER_TITLE_RES;
      // Any assignment, including the default constant, marks the field as set so that it is
      // written on the wire.
      set => this.__pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
