/*
 * Returns the ids of a preference list's entries as a packed repeated int64 field, so all ids
 * share one length-prefixed block on the wire. IProtoGetPreferencesResponse<ICollection<long>>
 * exposes the same array as Value.
 */
#nullable disable
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHGetPreferenceListEntriesIdsRes : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoGetPreferencesResponse<ICollection<long>>
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_IDS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRIES_IDS_RES;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsPacked = true, Name = "preferenceEntryId")]
    public long[] PreferenceEntryId { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.ListProperty<long>((IList<long>) this.PreferenceEntryId, nameof (PreferenceEntryId), (ListPropertyOptions) 1);

    public ICollection<long> Value => this.PreferenceEntryId;
  }
}
