/*
 * Asks for the ids of the entries in one preference list, identified by its required Name string.
 * Through IProtoGetPreferencesRequest<string> the same name is exposed as PreferencesKey, so code
 * working with that interface reads and writes Name without knowing this type.
 */
#nullable disable
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHGetPreferenceListEntriesIdsReq : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoGetPreferencesRequest<string>
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_IDS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_IDS_REQ;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "name")]
    public string Name { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<string>(this.Name, nameof (Name));

    /// <summary>
    /// PreferencesKey has no storage of its own: setting it to "x" makes Name "x", and field 2 is
    /// serialized from that value.
    /// </summary>
    public string PreferencesKey
    {
      get => this.Name;
      set => this.Name = value;
    }
  }
}
