/*
 * Requests the full entries of one preference list, named by the required string field 2. Apart
 * from its payload type, CH_GET_PREFERENCE_LIST_ENTRIES_REQ, it has the same shape as the ids
 * request. PreferencesKey maps the interface's key onto Name.
 */
#nullable disable
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHGetPreferenceListEntriesReq : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoGetPreferencesRequest<string>
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_REQ;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "name")]
    public string Name { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<string>(this.Name, nameof (Name));

    /// <summary>
    /// Setting PreferencesKey to "watchlists" stores "watchlists" in Name, which is then written as
    /// field 2; there is no separate field.
    /// </summary>
    public string PreferencesKey
    {
      get => this.Name;
      set => this.Name = value;
    }
  }
}
