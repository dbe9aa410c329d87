/*
 * Requests a single preference list entry by its numeric id, sent as required int64 field 2. It
 * implements IProtoGetPreferencesRequest<long> and exposes that id as PreferencesKey, so the key
 * type here is long rather than the string name used by the list requests.
 */
#nullable disable
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHGetPreferenceListEntryReq : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoGetPreferencesRequest<long>
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_LIST_ENTRY_REQ;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "preferenceEntryId")]
    public long PreferenceEntryId { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<long>(this.PreferenceEntryId, nameof (PreferenceEntryId));

    /// <summary>
    /// Reads and writes PreferenceEntryId directly: PreferencesKey = 42 sets PreferenceEntryId to
    /// 42, and Log then reports 42.
    /// </summary>
    public long PreferencesKey
    {
      get => this.PreferenceEntryId;
      set => this.PreferenceEntryId = value;
    }
  }
}
