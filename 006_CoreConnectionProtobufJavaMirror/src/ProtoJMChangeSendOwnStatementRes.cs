/*
 * Response message for the send-own-statement change, serialized with protobuf-net, that carries
 * no data besides its payload type. Unlike the request, it does not implement
 * ILoggableProtoObject. An unset payload type reads JM_CHANGE_SEND_OWN_STATEMENT_RES and is not
 * written, because ShouldSerializePayloadType returns false until the property is assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMChangeSendOwnStatementRes : IExtensible, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_CHANGE_SEND_OWN_STATEMENT_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_CHANGE_SEND_OWN_STATEMENT_RES : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
