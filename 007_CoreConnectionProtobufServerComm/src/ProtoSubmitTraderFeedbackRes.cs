/*
 * Defines the protobuf-net reply to submitted trader feedback; it carries only the payload type
 * tag, which falls back to PROTO_SUBMIT_TRADER_FEEDBACK_RES when unassigned. It has no data fields
 * and no Log method.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoSubmitTraderFeedbackRes : IExtensible, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_SUBMIT_TRADER_FEEDBACK_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBMIT_TRADER_FEEDBACK_RES;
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
