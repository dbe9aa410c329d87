/*
 * Defines the protobuf-net request message that asks for default GUI settings for a broker and a
 * settings type, with an optional IsZipped flag. PayloadType and IsZipped each sit on a nullable
 * backing field: the getter falls back to a default, and ShouldSerialize reports whether a value
 * was assigned. BrokerName and Type are required and always written. Log reports the three data
 * fields, and IHasPayloadType gives the payload type as a uint.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDGetDefaultGuiSettingsReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The ref field lets the library create the extension store only when asked, keeping
    /// unrecognised fields for re-serialization.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_DEFAULT_GUI_SETTINGS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Unset means the request's own code is returned and nothing is written for field 1.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_DEFAULT_GUI_SETTINGS_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"brokerName", IsRequired = true)]
    public string BrokerName { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"type", IsRequired = true)]
    public ProtoCIDGuiSettingsType Type { get; set; }

    private bool? __pbn__IsZipped;
    /// <summary>
    /// Field 4 is not used by this class; tag numbers identify fields on the wire, so they must
    /// match the peer's schema.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"isZipped")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsZipped
    {
      // Unset reads as false, but ShouldSerializeIsZipped stays false until a value is assigned,
      // so an explicit false is still written.
      get => __pbn__IsZipped ?? default;
      set => __pbn__IsZipped = value;
    }
    public bool ShouldSerializeIsZipped() => __pbn__IsZipped != null;
    public void ResetIsZipped() => __pbn__IsZipped = null;

    public void Log(IProtoLogBuilder builder) => builder
      .Property(BrokerName, "BrokerName")
      .Property(IsZipped, ShouldSerializeIsZipped(), "IsZipped")
      .Property(Type, "Type");

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }

}
