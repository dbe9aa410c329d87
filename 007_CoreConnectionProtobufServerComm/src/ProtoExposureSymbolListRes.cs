/*
 * Response message returning ProtoExposureSymbolRecord entries under field 2, tagged with a
 * payload type that reads as the exposure-symbol list response value until assigned and is written
 * only once set. Log sends the record list to the builder without list options.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoExposureSymbolListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null on construction; the getter substitutes the class constant while
    /// ShouldSerializePayloadType reports false.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_EXPOSURE_SYMBOL_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_EXPOSURE_SYMBOL_LIST_RES : payloadType.GetValueOrDefault();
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

    public void Log(IProtoLogBuilder builder)
    {
      builder.ListProperty<ProtoExposureSymbolRecord>((IList<ProtoExposureSymbolRecord>) this.ExposureSymbolRecord, nameof (ExposureSymbolRecord), ListPropertyOptions.None);
    }

    uint IHasPayloadType.PayloadType
    {
      get
      {
        return (uint) this.PayloadType;
      }
    }

    /// <summary>
    /// Get-only and created with the instance, so it is never null; an empty list means no field 2
    /// entries are written.
    /// </summary>
    [ProtoMember(2, Name = "exposureSymbolRecord")]
    public List<ProtoExposureSymbolRecord> ExposureSymbolRecord { get; } = new List<ProtoExposureSymbolRecord>();
  }
}
