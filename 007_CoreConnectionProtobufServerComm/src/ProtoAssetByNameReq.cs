/*
 * Request message carrying a list of names, tagged with a payload type that reads as the
 * asset-by-name request value until assigned. The nullable backing field separates an unset type
 * from an assigned one, so protobuf-net writes field 1 only after the setter runs. Log writes the
 * name list to the supplied builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoAssetByNameReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null until a value is assigned; the getter falls back to the class constant while this stays
    /// null.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_ASSET_BY_NAME_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_ASSET_BY_NAME_REQ : payloadType.GetValueOrDefault();
      }
      set
      {
        this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
      }
    }

    /// <summary>
    /// protobuf-net calls this to decide whether to write field 1; after ResetPayloadType it
    /// returns false again.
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

    /// <summary>
    /// Get-only and created with the instance, so it is never null; callers add names rather than
    /// assigning a list.
    /// </summary>
    [ProtoMember(2, Name = "name")]
    public List<string> Name { get; } = new List<string>();

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.ListProperty<string>((IList<string>) this.Name, nameof (Name), ListPropertyOptions.None);
    }
  }
}
