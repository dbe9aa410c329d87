/*
 * Defines the protobuf-net response to the default GUI settings request, carrying the settings as
 * raw bytes and a current version string. Both data fields are required and always written.
 * PayloadType reads as the response code unless another value was assigned, and only an assigned
 * value is serialized. Log reports the version and the byte array, and IHasPayloadType gives the
 * payload type as a uint.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDGetDefaultGuiSettingsRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Unknown fields go into the lazily created extension store held in this field.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_DEFAULT_GUI_SETTINGS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // The fallback means a decoded message missing field 1 still reports the response code.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_DEFAULT_GUI_SETTINGS_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"settings", IsRequired = true)]
    public byte[] Settings { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"currentVersion", IsRequired = true)]
    public string CurrentVersion { get; set; }

    /// <summary>
    /// The Settings bytes are passed to the builder as an array.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder
      .Property(CurrentVersion, "CurrentVersion")
      .Property(Settings, "Settings");

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }

}
