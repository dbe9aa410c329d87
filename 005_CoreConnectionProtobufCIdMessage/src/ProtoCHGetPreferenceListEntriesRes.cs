/*
 * Returns the entries of a preference list as repeated message field 2, each a
 * ProtoCHPreferenceListEntry. The list is reachable twice: as PreferenceEntry for serialization
 * and logging, and as Value for IProtoGetPreferencesResponse. Value is the same List instance cast
 * to ICollection.
 */
#nullable disable
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHGetPreferenceListEntriesRes : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoGetPreferencesResponse<ICollection<ProtoCHPreferenceListEntry>>
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_RES;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "preferenceEntry")]
    public List<ProtoCHPreferenceListEntry> PreferenceEntry { get; } = new List<ProtoCHPreferenceListEntry>();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.ListProperty<ProtoCHPreferenceListEntry>((IList<ProtoCHPreferenceListEntry>) this.PreferenceEntry, nameof (PreferenceEntry), (ListPropertyOptions) 0);

    public ICollection<ProtoCHPreferenceListEntry> Value => (ICollection<ProtoCHPreferenceListEntry>) this.PreferenceEntry;
  }
}
