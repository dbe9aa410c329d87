/*
 * Request message whose only field is its payload type, which reads as the asset-list request
 * value when none has been set; the explicit interface member exposes that same enum as a uint for
 * code working through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoAssetListReq : IExtensible, IHasPayloadType
  {
    /// <summary>
    /// Holds fields protobuf-net does not recognise, so they can survive a read followed by a
    /// write.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_ASSET_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_ASSET_LIST_REQ : payloadType.GetValueOrDefault();
      }
      set
      {
        this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
      }
    }

    /// <summary>
    /// False on a fresh instance, so field 1 is left off the wire until the setter runs.
    /// </summary>
    public bool ShouldSerializePayloadType()
    {
      return this.__pbn__PayloadType.HasValue;
    }

    public void ResetPayloadType()
    {
      this.__pbn__PayloadType = new ProtoCSPayloadType?();
    }

    uint IHasPayloadType.PayloadType
    {
      get
      {
        return (uint) this.PayloadType;
      }
    }
  }
}
