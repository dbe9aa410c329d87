/*
 * Response message carrying ProtoServerSetting entries under field 2, alongside a payload type
 * that reads as the server-settings response value until assigned and is written only after
 * assignment. Log emits the settings list with ListPropertyOptions.NewLine.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoServerSettingsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null until the setter runs; the getter then reports PROTO_SERVER_SETTINGS_RES without
    /// changing this field.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_SERVER_SETTINGS_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_SERVER_SETTINGS_RES : payloadType.GetValueOrDefault();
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
    /// Get-only and non-null from construction, so callers fill it with Add rather than assigning a
    /// list.
    /// </summary>
    [ProtoMember(2, Name = "serverSetting")]
    public List<ProtoServerSetting> ServerSetting { get; } = new List<ProtoServerSetting>();

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.ListProperty<ProtoServerSetting>((IList<ProtoServerSetting>) this.ServerSetting, nameof (ServerSetting), ListPropertyOptions.NewLine);
    }
  }
}
