/*
 * Carries the reply to an add-preference-list-entry request: the id given to the new entry and its
 * creation timestamp, both required int64 fields after the optional payload type. The payload type
 * reads as CH_ADD_PREFERENCE_LIST_ENTRY_RES while nothing has set it, and unknown wire fields go
 * to the extension slot.
 */
#nullable disable
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHAddPreferenceListEntryRes : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ADD_PREFERENCE_LIST_ENTRY_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_ADD_PREFERENCE_LIST_ENTRY_RES;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    /// <summary>
    /// Returns true only after PayloadType was assigned or decoded. ResetPayloadType clears it, so
    /// the field is omitted again.
    /// </summary>
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "preferenceEntryId")]
    public long PreferenceEntryId { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "utcCreateTimestamp")]
    public long UtcCreateTimestamp { get; set; }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// Both values are logged as plain long properties, in field order.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<long>(this.PreferenceEntryId, nameof (PreferenceEntryId)).Property<long>(this.UtcCreateTimestamp, nameof (UtcCreateTimestamp));
  }
}
