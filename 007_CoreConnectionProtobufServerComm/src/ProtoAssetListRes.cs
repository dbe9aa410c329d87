/*
 * Response message listing ProtoAsset entries under field 2, with a payload type that reads as the
 * asset-list response value until assigned. Log hands the list to the log builder with no list
 * options.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoAssetListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_ASSET_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        // Reading never alters state: a fresh instance returns PROTO_ASSET_LIST_RES here while
        // ShouldSerializePayloadType still reports false.
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_ASSET_LIST_RES : payloadType.GetValueOrDefault();
      }
      set
      {
        this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
      }
    }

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

    /// <summary>
    /// Get-only and created with the instance, so it is never null; protobuf-net adds decoded
    /// entries to this list and callers fill it with Add.
    /// </summary>
    [ProtoMember(2, Name = "asset")]
    public List<ProtoAsset> Asset { get; } = new List<ProtoAsset>();

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.ListProperty<ProtoAsset>((IList<ProtoAsset>) this.Asset, nameof (Asset), ListPropertyOptions.None);
    }
  }
}
