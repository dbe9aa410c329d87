/*
 * Carries a request to add one named entry with a string value to a preference list, as protobuf
 * fields payload type (1), name (2) and value (3). Wire fields the contract does not declare are
 * kept in the extension slot, so they survive a decode and re-encode.
 */
#nullable disable
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHAddPreferenceListEntryReq : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoStorePreferenceRequest
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ADD_PREFERENCE_LIST_ENTRY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Returns the stored value if there is one, else this message's own type.
      // ShouldSerializePayloadType keeps field 1 out of the encoding until a value is assigned or
      // decoded.
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_ADD_PREFERENCE_LIST_ENTRY_REQ;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "name")]
    public string Name { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "value")]
    public string Value { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// Name is logged through Property, while Value goes through StringProperty with an extra
    /// argument of 150.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<string>(this.Name, nameof (Name)).StringProperty(this.Value, nameof (Value), 150);
  }
}
